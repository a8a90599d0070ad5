/*
 * Animates the level-select map: it fills a row of Image bars for progress, moves a particle onto
 * the next level's button, and scrolls a level page after certain levels are completed.
 * DrawTheLine works from LevelNumber, one below the stored LevelNumber value.
 * HUD.Instance.DrawLineLvl requests an animated draw. Update turns that request into DrawLineInLvl
 * after 0.3 s, then calls DrawTheLine each frame until the fill reaches its target.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LineDrawLvlSelectn : MonoBehaviour 
{
    public Image[] Graph;
    public float[] FillAmount;
    public int LevelNumber, Index, GraphIndex;
    public float ReffFill;
    public bool DrawLineInLvl;
    public GameObject NextLevelPartcle, NextLevelBtn,Reff;
    Vector3 scrolledPosition;
    public int LvlIndex;
    public float AmountToTransl;
    public float IncrmntTrans;
    public bool Movement;
    public bool OneTime;

    void OnEnable()
    {
        // Sets the scroll target x from the level just played: 10 gives -650, 30/60/90/120 give 0,
        // and 40/70/100/130 give -1300. Other levels keep the last value.
        if (LevelSelection.Instance.Lno == 10)
        {
            AmountToTransl = -650;
        }
        if (LevelSelection.Instance.Lno == 30 || LevelSelection.Instance.Lno == 60 ||
            LevelSelection.Instance.Lno == 90 || LevelSelection.Instance.Lno == 120)
        {
            AmountToTransl = 0;
        }
        if (LevelSelection.Instance.Lno == 40 || LevelSelection.Instance.Lno == 70 ||
            LevelSelection.Instance.Lno == 100 || LevelSelection.Instance.Lno == 130)
        {
            AmountToTransl = -1300;
        }
        // Clears the once-per-enable scroll guard so the scroll can run again.
        Movement = false;
        OneTime = false;
    }

    void Start()
    {
        // With a stored LevelNumber of 1, the particle sits on the Reff object instead of on a
        // level button.
        if (PlayerPrefs.GetInt("LevelNumber") == 1)
        {
            NextLevelBtn = Reff;
            NextLevelPartcle.transform.parent = NextLevelBtn.transform;
            NextLevelPartcle.transform.localScale = Vector3.one;
            NextLevelPartcle.transform.localPosition = Vector3.one;
        }
        DrawLineInLvl = false;
        // Without a pending animated draw, the line is shown at once: one DrawTheLine call sets
        // the indexes, then the current bar snaps to its target fill.
        if (PlayerPrefs.GetInt("LevelNumber") > 1 && !HUD.Instance.DrawLineLvl)
        {
            DrawTheLine();
            if (Graph[GraphIndex].fillAmount < ReffFill)
            {
                Graph[GraphIndex].fillAmount = ReffFill;
            }
        }
    }

    IEnumerator WaitForDraw()
    {
        yield return new WaitForSeconds(0.3f);
        DrawLineInLvl = true;
    }
    void Update()
    {
        if (Movement)
        {
            Vector3 pagePosition = HUD.Instance.LevelUI1_30[LvlIndex].transform.GetChild(0).GetComponent<RectTransform>().localPosition;
            print("REc Val:" + pagePosition.x);
            IncrmntTrans -= 2.5f * Time.deltaTime;
            // Each frame closes 30% of the gap, in either direction, until x is within 0.5 of it.
            scrolledPosition = Vector3.Lerp(pagePosition, new Vector3(AmountToTransl, pagePosition.y, 0), 0.3f);
            HUD.Instance.LevelUI1_30[LvlIndex].transform.GetChild(0).GetComponent<RectTransform>().localPosition = scrolledPosition;
            if (Mathf.Abs(scrolledPosition.x - AmountToTransl) <= 0.5f)
            {
                Movement = false;
            }
        }
        // Example: a stored 24 finds the button named L24. If Lno is 23, the code hides its image,
        // shows its child 0 and Roots, and disables it until DrawTheLine restores it.
        if (HUD.Instance.DrawLineLvl && PlayerPrefs.GetInt("LevelNumber") > 1 && PlayerPrefs.GetInt("LevelNumber") <= 140)
        {
            NextLevelPartcle.SetActive(false);
            LevelNumber = PlayerPrefs.GetInt("LevelNumber") - 1;
            NextLevelBtn = GameObject.Find("L" + (LevelNumber + 1));
            if (NextLevelBtn != null)
            {
                if (NextLevelBtn.activeInHierarchy && LevelSelection.Instance.Lno == LevelNumber)
                {
                    NextLevelBtn.GetComponent<Image>().enabled = false;
                    NextLevelBtn.transform.GetChild(0).gameObject.SetActive(true);
                    NextLevelBtn.transform.FindChild("Roots").gameObject.SetActive(true);
                    NextLevelBtn.GetComponent<Button>().enabled = false;
                }
                // The animated draw starts 0.3 s later, once WaitForDraw sets DrawLineInLvl.
                if(!DrawLineInLvl)
                StartCoroutine("WaitForDraw");
            }
        }
        
        if(NextLevelBtn == null)
        {
            // When no next button is found and the stored value is 21, 51, 81 or 111, the current
            // bar is nudged at 1 per second until it passes 0.04.
            if (PlayerPrefs.GetInt("LevelNumber") == 21 || PlayerPrefs.GetInt("LevelNumber") == 51 ||
                PlayerPrefs.GetInt("LevelNumber") == 81 || PlayerPrefs.GetInt("LevelNumber") == 111)
            {
                if (Graph[GraphIndex].fillAmount <= 0.04f)
                {
                    Graph[GraphIndex].fillAmount += 1 * Time.deltaTime;
                }                
            }
        }
        // Clearing DrawLineLvl stops the button search above after the first draw frame.
        // DrawTheLine keeps running until it clears DrawLineInLvl itself.
        if (DrawLineInLvl)
        {
            DrawTheLine();
            HUD.Instance.DrawLineLvl = false;
        }
        // Each trigger level scrolls one page, once per enable, after HUD.LvlComplete: 10 scrolls
        // page 0, 30 and 40 page 1, and so on up to 120 and 130 page 4, toward the x chosen in
        // OnEnable.
        if (LevelSelection.Instance.Lno == 10 && !OneTime && HUD.Instance.LvlComplete)
        {
            LvlIndex = 0;
            Movement = true;
            OneTime = true;
        }
        if (LevelSelection.Instance.Lno == 30 && !OneTime && HUD.Instance.LvlComplete)
        {
            LvlIndex = 1;
            Movement = true;
            OneTime = true;
        }
        if (LevelSelection.Instance.Lno == 40 && !OneTime && HUD.Instance.LvlComplete)
        {
            LvlIndex = 1;
            Movement = true;
            OneTime = true;
        }
        if (LevelSelection.Instance.Lno == 60 && !OneTime && HUD.Instance.LvlComplete)
        {
            LvlIndex = 2;
            Movement = true;
            OneTime = true;
        }
        if (LevelSelection.Instance.Lno == 70 && !OneTime && HUD.Instance.LvlComplete)
        {
            LvlIndex = 2;
            Movement = true;
            OneTime = true;
        }
        if (LevelSelection.Instance.Lno == 90 && !OneTime && HUD.Instance.LvlComplete)
        {
            LvlIndex = 3;
            Movement = true;
            OneTime = true;
        }
        if (LevelSelection.Instance.Lno == 100 && !OneTime && HUD.Instance.LvlComplete)
        {
            LvlIndex = 3;
            Movement = true;
            OneTime = true;
        }
        if (LevelSelection.Instance.Lno == 120 && !OneTime && HUD.Instance.LvlComplete)
        {
            LvlIndex = 4;
            Movement = true;
            OneTime = true;
        }
        if (LevelSelection.Instance.Lno == 130 && !OneTime && HUD.Instance.LvlComplete)
        {
            LvlIndex = 4;
            Movement = true;
            OneTime = true;
        }
    }

    public void DrawTheLine()
    {
        // Example: a stored 24 gives LevelNumber 23, so bars 0 and 1 fill fully and bar 2 grows
        // toward FillAmount[3]. Graph needs GraphIndex+1 entries and FillAmount needs ten.
        LevelNumber = PlayerPrefs.GetInt("LevelNumber") - 1;
        if (LevelNumber < 140)
        {
            Index = LevelNumber % 10;
            GraphIndex = LevelNumber / 10;
        }
        // Level 140 uses the last bar, 13, at step 9 rather than 140/10, and hides the particle.
        // Above 140, the indexes keep their previous values.
        if (LevelNumber == 140)
        {
            Index = 9;
            NextLevelPartcle.SetActive(false);
            GraphIndex = 13;
        }
        for (int i = 0; i < GraphIndex; i++)
        {
            Graph[i].fillAmount = 1;
        }
        ReffFill = FillAmount[Index];
        if (Graph[GraphIndex].fillAmount < ReffFill)
        {
            // The bar grows 0.1 per second, so a full bar takes about 10 s.
            Graph[GraphIndex].fillAmount += 0.1f * Time.deltaTime;
        }
        else
        {
            // On reaching the target, the draw ends and the particle and the button's normal look
            // move onto the next button.
            DrawLineInLvl = false;
            if (NextLevelBtn != null)
            {
                NextLevelPartcle.SetActive(true);
                NextLevelPartcle.transform.parent = NextLevelBtn.transform;
                NextLevelPartcle.transform.localScale = Vector3.one;
                NextLevelPartcle.transform.localPosition = Vector3.one;
                NextLevelBtn.transform.GetChild(0).gameObject.SetActive(false);
                NextLevelBtn.transform.FindChild("Roots").gameObject.SetActive(false);
                NextLevelBtn.GetComponent<Image>().enabled = true;
                NextLevelBtn.GetComponent<Button>().enabled = true;
            }
        }
    }
}
