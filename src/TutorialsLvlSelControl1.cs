/*
 * Pages through the tutorial panels held in Tutorial, with LevelNo as the shown page and 0 as the
 * intro page. Update calls Levels every frame. Page 0 shows a dark backdrop and reveals tutText[0]
 * and then tutText[1] word by word on a timer. Pages 1 to 6 clear the text and timers and hide the
 * backdrop. The navigation methods switch panels, and UiButtons then hides the next or previous
 * button at the ends of the range.
 */
using UnityEngine;
using UnityEngine.UI;
public class TutorialsLvlSelControl1 : MonoBehaviour
{
    public static TutorialsLvlSelControl1 Instance;
    public GameObject[] Tutorial;
    public int LevelNo;
    public int MinVal, MaxVal;
    public GameObject nextButton, prevButton, BlackBgPng, TextGameObject;
    public string textShownOnScreen;
    public string fullText;
    float timeElapsed;
    public Text text;
    public string[] tutText;
    public float tut0timer;
    public float wordsPerSecond = 2f;
    void Awake()
    {
        Instance = this;
    }
    void Start()
    {

    }
    void Update()
    {
      Levels();
    }
    void Levels()
    {
        if (LevelNo == 0)
        {
            BlackBgPng.SetActive(true);
            TextGameObject.SetActive(true);
            timeElapsed += Time.deltaTime;
            tut0timer += Time.deltaTime;
            // Timeline in seconds: the first text is revealed until 25; between 25 and 26 the text
            // clears and timeElapsed restarts; the second text is revealed between 27 and 45. At
            // any other time, including exactly 25 and the gap from 26 to 27, no text shows.
            if (tut0timer > 0 && tut0timer < 25)
            {
                textShownOnScreen = GetWords(tutText[0], timeElapsed * wordsPerSecond);
                text.text = textShownOnScreen;
            }
            else if (tut0timer > 25 && tut0timer < 26)
            {
                text.text = null;
                print(timeElapsed);
                timeElapsed = 0;
            }
            else if (tut0timer > 27 && tut0timer < 45)
            {
                textShownOnScreen = GetWords(tutText[1], timeElapsed * wordsPerSecond);
                text.text = textShownOnScreen;
            }
            else
            {
                text.text = null;
            }
        }
        else if (LevelNo == 1 || LevelNo == 2 || LevelNo == 3 || LevelNo == 4 || LevelNo == 5 || LevelNo == 6)
        {
            text.text = null;
            tut0timer = 0;
            timeElapsed = 0;
            BlackBgPng.SetActive(false);
            TextGameObject.SetActive(false);
        }
    }
    string GetWords(string text, float wordCount)
    {
        float wordsLeft = wordCount;
        for (int i = 0; i < text.Length; i++)
        {

            if (text[i] == ' ')
            {
                wordsLeft--;
            }
            if (wordsLeft <= 0)
            {
                return text.Substring(0, i);
            }
        }
        return text;
    }
    void UiButtons()
    {
        if (LevelNo >= MaxVal)
        {
            nextButton.SetActive(false);
        }
        else
        {
            nextButton.SetActive(true);
            text.text = null;
            tut0timer = 0;
            timeElapsed = 0;
            BlackBgPng.SetActive(false);

        }
        // Prev is hidden only when LevelNo equals MinVal exactly.
        if (LevelNo == MinVal)
        {
            prevButton.SetActive(false);
        }
        else
        {
            prevButton.SetActive(true);
            text.text = null;
            tut0timer = 0;
            timeElapsed = 0;
            BlackBgPng.SetActive(false);

        }
    }
   
    /// <summary>
    /// Opens page 1, bounded by pages 1 and 2.
    /// </summary>
    public void TutAtLevel_1()
    {
        MinVal = 1;
        MaxVal = 2;
        LevelNo = 1;
        UiButtons();
        Tutorial[0].SetActive(false);
        Tutorial[1].SetActive(true);
    }
    /// <summary>
    /// Opens page Lvl directly with both buttons hidden. Lvl must be a valid index into Tutorial.
    /// </summary>
    public void TutFrmLvl(int Lvl)
    {
        Tutorial[0].SetActive(false);
        Tutorial[Lvl].SetActive(true);
        LevelNo = Lvl;
        prevButton.SetActive(false);
        nextButton.SetActive(false);
        text.text = null;
        tut0timer = 0;
        timeElapsed = 0;
        BlackBgPng.SetActive(false);
    }
    public void NextLevelControl()
    {
        Tutorial[LevelNo].SetActive(false);
        LevelNo++;
        Tutorial[LevelNo].SetActive(true);
        UiButtons();
    }
    public void PrevLevelsControl()
    {
        Tutorial[LevelNo].SetActive(false);
        LevelNo--;
        Tutorial[LevelNo].SetActive(true);
        UiButtons();
    }
    /// <summary>
    /// With LevelNo back at 0, the next Levels call shows the backdrop again and resumes the intro
    /// timeline from the current tut0timer. GameObject.Find only returns active objects, so
    /// PopUpClose must be active when this runs.
    /// </summary>
    public void TutClosePopUp()
    {
        Tutorial[LevelNo].SetActive(false);
        LevelNo = 0;
        GameObject.Find("PopUpClose").SetActive(false);
    }

}
