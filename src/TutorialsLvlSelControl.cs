/*
 * Pages through the tutorial panels held in Tutorial, with LevelNo as the visible page. Update
 * runs Levels only while Tutorial[0] is active. On page 0, Levels shows a dark backdrop and
 * reveals tutText[0] and then tutText[1] word by word against tut0timer. On pages 1 to 6, it
 * clears the text and timers and hides the backdrop. The show and step methods set the page range
 * and call UiButtons, which hides the next or previous button at the ends.
 */
using UnityEngine;
using UnityEngine.UI;
public class TutorialsLvlSelControl : MonoBehaviour
{
    public static TutorialsLvlSelControl Instance;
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
        if (Tutorial[0].activeInHierarchy)
        {
            Levels();
        }
    }
    void Levels()
    {
        if (LevelNo == 0)
        {
            BlackBgPng.SetActive(true);
            TextGameObject.SetActive(true);
            timeElapsed += Time.deltaTime;
            tut0timer += Time.deltaTime;
            // Timeline in seconds: the first text is revealed before 14; between 15 and 16 the
            // text is cleared and timeElapsed restarts; the second text is revealed between 16 and
            // 28. From 14 to 15 and after 28 the text is left as it is. At 2 words per second, 1.5
            // s into a reveal gives a wordCount of 3.
            if (tut0timer > 0 && tut0timer < 14)
            {
                textShownOnScreen = GetWords(tutText[0], timeElapsed * wordsPerSecond);
                text.text = textShownOnScreen;
            }
            else if (tut0timer > 15 && tut0timer < 16)
            {
                text.text = null;
                print(timeElapsed);
                timeElapsed = 0;
            }
            else if (tut0timer > 16 && tut0timer < 28)
            {
                textShownOnScreen = GetWords(tutText[1], timeElapsed * wordsPerSecond);
                text.text = textShownOnScreen;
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
        // Next is hidden at or past MaxVal and prev at or below MinVal. Showing either button also
        // clears the page-0 text and timers.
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
        if (LevelNo <= MinVal)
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
    public void ShowAllTutorials()
    {
        MinVal = 0;
        MaxVal = 6;
        Tutorial[0].SetActive(true);
        timeElapsed = 0;
        UiButtons();
    }
    public void TutAtLevel_1()
    {
        MinVal = 1;
        MaxVal = 2;
        LevelNo = 1;
        UiButtons();
        Tutorial[0].SetActive(false);
        Tutorial[1].SetActive(true);
    }
    public void TutFrmLvl(int Lvl)
    {
        Tutorial[0].SetActive(false);
        Tutorial[Lvl].SetActive(true);
        prevButton.SetActive(false);
        nextButton.SetActive(false);
        text.text = null;
        tut0timer = 0;
        timeElapsed = 0;
        BlackBgPng.SetActive(false);

    }
    /// <summary>
    /// There is no bounds check here. Stepping relies on UiButtons hiding next at MaxVal, so
    /// Tutorial needs an entry for every page up to MaxVal.
    /// </summary>
    public void NextLevelControl()
    {
        Tutorial[LevelNo].SetActive(false);
        LevelNo += 1;
        Tutorial[LevelNo].SetActive(true);
        UiButtons();
    }
    public void PrevLevelsControl()
    {
        Tutorial[LevelNo].SetActive(false);
        LevelNo -= 1;
        Tutorial[LevelNo].SetActive(true);
        UiButtons();
    }

}
