/*
 * Runs a single level from entry to result. WaitForLevel checks saved unlock progress and opens
 * the mission popup, and GotoLvlSelFromMission leads into GotoLevelDelay, which picks the board
 * layout, camera size and move budget for Lno and enables the player. Update drives the clock
 * while Timerbool is set. CheckLevelComplition tests the board and sets Count to 1 for a win or 2
 * for a loss, and Delay then routes to Cou_levelComplete or Cou_levelFail. Lno is the shared index
 * into Level, Moves and MaxMoves, so all three arrays must cover every level number used, while
 * AfterPressingRetry resets a level's tiles and BGMusicSelect picks music by the same number.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using System;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using ChartboostSDK;
using Heyzap;


public class LevelSelection : MonoBehaviour
{
    /// <summary>
    /// Level objects indexed by Lno; GotoLevelDelay and AfterPressingRetry expect each to have a
    /// child named "Pos1" for the player start.
    /// </summary>
    public GameObject[] Level;
    /// <summary>
    /// Moves[Lno] is the move count at or under which StarsCondition awards a star; MaxMoves[Lno]
    /// is the move budget loaded into FxdMvesCount and used for the remaining-moves label.
    /// </summary>
    public int[] Moves,MaxMoves;
    public static LevelSelection Instance;
    /// <summary>
    /// FixedMoves is zeroed at level start and the label shows MaxMoves[Lno] minus it. FxdMvesCount
    /// starts at MaxMoves[Lno], and CheckLevelComplition treats a value of 0 without completion as
    /// failure.
    /// </summary>
    public int FixedMoves, FxdMvesCount, FxdStrCount;
    public GameObject ButtonParticlePos;
    public GameObject Player,star1,backGndUI, Boundary_Colliders,Level1_1,Level1_3,Level4_8,Level9_16,Level17_25,Level26_30,Level32_38,Level39_49,PlaneShade;
    public GameObject LvlCmpBlackStar, MissionUI, LvlCmpTextDis;
   
    /// <summary>
    /// Count carries the outcome between methods: 1 means completed and 2 means failed; Delay,
    /// LevelCompletedWithText and LvlConditionWithTouch all branch on it.
    /// </summary>
    public int Lno,CheckCount_White,Count,GainedStarsCount,Score, increAchivPoints;
    public Text MovesCount,TimerText, TimeDisplay, MaxMovesInMissiontxt, MinMovesInMissiontxt,LvlCmpMoveText,Lvlcmp_MovesText;

    /// <summary>
    /// Timerbool gates the clock in Update. DelayCheck starts false and GotoLevelDelay sets it, so
    /// only the first entry from the mission popup takes the path that hides the level-selection
    /// screen.
    /// </summary>
    public bool MovesCheck,LvlCmpltd,DelayCheck,Timerbool,Mstr1MvCheck, Mstr2MvCheck, Mstr3MvCheck, IsmovingCheck;
  
    public GameObject l_retryobj;
    public GameObject l_PlayObj;
   
    public Button[] b;
    public Block[] check;
    public EditorControl[] TintedBlocks;

    private Button btn;
    public float TimeCount, AvgTimefor2ndachiv, AvgTimefor7thachiv;
    public string timerFormatted, SoundSltText;
    /// <summary>
    /// Text pool read by LevelCompletedWithText: indices 0–3, 5–8 and 10–11 on completion and 12–14
    /// on failure, so it needs at least 15 entries.
    /// </summary>
    public string[] LvlConditionsText;
    public GameObject Prologue;

    void Start()
    {
        print(TimeCount);
        // Publishes this component as the shared Instance.
        Instance = this;
     }

    /// <summary>
    /// Prefetches an incentivized ad so it is ready later; GotoLvlSelFromMission calls this on each
    /// level entry.
    /// </summary>
    public void CacheAdmobInterstial()
    {
        HZIncentivizedAd.Fetch();
    }
    /// <summary>
    /// Waits 2.5 seconds before asking the ad helper to show an interstitial.
    /// </summary>
    IEnumerator ShowADmobInterstitial()
    {
        yield return new WaitForSeconds(2.5f);
        androidads_obnoTec.instance.ShowInterstialAd();
    }

    /// <summary>
    /// Puts btn back to unit scale 0.1 seconds after being started.
    /// </summary>
    IEnumerator ButtonDelay()
    {
        yield return new WaitForSeconds(0.1f);
        btn.GetComponent<RectTransform>().transform.localScale = new Vector3(1f, 1f, 1f);
    }

    #region SoundsOnClick

    /// <summary>
    /// Maps UI button codes to sound clips at the HUD effects volume; codes 1 and 3 share one clip,
    /// and codes outside 1–5 play nothing.
    /// </summary>
    public void OnClicked(int num)
    {
        if (num == 1)
        {
            SoundManager.SharedInstance.PlayClip("T n S level click", HUD.Instance.FXVolume, false);
        }
        if (num == 2)
        {
            SoundManager.SharedInstance.PlayClip("T n S chapter click", HUD.Instance.FXVolume, false);
        }
        if (num == 3)
        {

            SoundManager.SharedInstance.PlayClip("T n S level click", HUD.Instance.FXVolume, false);
        }
        if (num == 4)
        {
            SoundManager.SharedInstance.PlayClip("T n S mission play", HUD.Instance.FXVolume, false);
        }
        if (num == 5)
        {
            SoundManager.SharedInstance.PlayClip("T n S Menu animation", HUD.Instance.FXVolume, false);
        }
    }

    #endregion
 
    #region Level Actions
    /// <summary>
    /// Runs the result handler chosen by Count 0.5 seconds later; with Count at any other value
    /// nothing happens.
    /// </summary>
    IEnumerator Delay()
    {
        yield return new WaitForSeconds(0.5f);
        if (Count == 1)
		{
			Cou_levelComplete ();
		}
		if (Count == 2)
		{
			Cou_levelFail ();
		}
	}

    /// <summary>
    /// Reveals the result panel's star state. With one star it waits 0.3 s, then shows the star and
    /// play button; without a star the retry button and black star appear at once. Both paths then
    /// copy the timer text and moves used into the panel and refresh mission values.
    /// </summary>
    IEnumerator StarsDelay1()
    {
        TimeDisplay.text = string.Empty;
        if (GainedStarsCount == 1)
        {
            yield return new WaitForSeconds(0.3f);
            LvlCmpBlackStar.SetActive(false);
            star1.SetActive(true);
            l_retryobj.SetActive(false);
            l_PlayObj.SetActive(true);
            LvlCmpTextDis.SetActive(true);
            SoundManager.SharedInstance.PlayClip("Tints and shades_stars 05",HUD.Instance.FXVolume,false);
        }
        else
        {
            l_retryobj.SetActive(true);
            l_PlayObj.SetActive(false);
            LvlCmpTextDis.SetActive(true);
            LvlCmpBlackStar.SetActive(true);
        }
       
        // TimeDisplay was cleared at the top, so it stays empty during the 0.3 s wait of the
        // one-star path.
        TimeDisplay.text = TimerText.text;

        print(TimeCount);
        print("Stars in call " + GainedStarsCount);
        MissionImpossible.Instance.MissionsValueSetting();
        Lvlcmp_MovesText.text = FixedMoves.ToString();
    }

    /// <summary>
    /// Awards the single star when moves used do not exceed the level's target: with Moves[Lno] =
    /// 12, using 10 or 12 moves gives 1 star and 13 gives 0.
    /// </summary>
    void StarsCondition()
    {  
        if(FixedMoves <= Moves[Lno])
        {
            GainedStarsCount = 1;
             
        }
    
          else
        {
            GainedStarsCount = 0;
        }
        StartCoroutine(StarsDelay1());
    }

    /// <summary>
    /// Star and counter are cleared before StarsCondition recomputes them, so an earlier result
    /// does not carry over. LvlCmpMoveText shows the target Moves[Lno], while StarsDelay1 later
    /// fills Lvlcmp_MovesText with the moves used.
    /// </summary>
    void Cou_levelComplete()
    {
        star1.SetActive(false);
        GainedStarsCount = 0;
        StarsCondition();
        LvlCmpMoveText.text = Moves[Lno].ToString();
        HUD.Instance.LevelCompletePanel();
        Player.SetActive(false);
        CheckCount_White = 0;
    }

    /// <summary>
    /// Shows the fail panel and stops player movement, clearing the same star and counter state as
    /// Cou_levelComplete but without any star logic.
    /// </summary>
    public void Cou_levelFail()
    {
        star1.SetActive(false);
        GainedStarsCount = 0;
        HUD.Instance.LevelFailPanel();
        Player.GetComponent<CircleController>().move = false;
        CheckCount_White = 0; 
    }


    /// <summary>
    /// Counts blocks that are untinted and not dynamic; the level is complete only when that count
    /// equals the number of Block components found under Level[Lno] and the hint replay flag is
    /// off. Example: 9 blocks, all untinted and static, gives 9 == 9 and a win.
    /// </summary>
    public void CheckLevelComplition()
    {
        // GetComponentsInChildren skips inactive objects by default, so only active blocks enter
        // the count.
        check = Level[Lno].transform.GetComponentsInChildren<Block>();
        print("NO. of tiles: " + check.Length);
        CheckCount_White = 0;
        for (int j = 0; j < check.Length; j++)
        {
            if (check[j].tinted == false && !check[j].IsDynamicTile)
            {
                CheckCount_White++;
            }
        }

      // On completion the timer stops and input is disabled before Delay shows the panel, so later
      // swipes cannot change the result.
      if (CheckCount_White == check.Length && !HUD.Instance.HintBtnDblCheckBool)
        {
            Count = 1;

            Timerbool = false;

            SoundManager.SharedInstance.PlayClip("T n S Level completed", HUD.Instance.FXVolume, false);
            Player.GetComponent<CircleController>().enabled = false;
            Player.GetComponent<SwipeControls>().enabled = false;
            
            LvlCmpltd = true;
            // For these four level numbers the HUD display text is cleared on completion.
            if (Lno == 11 || Lno == 21 || Lno == 31 || Lno == 41)
            {
                HUD.Instance.DisplayText.text = string.Empty;

            }
            StartCoroutine(Delay());
        
		}
        // LvlCmpltd, set just above on a win, keeps this failure branch from also firing when
        // FxdMvesCount is 0 at the same moment.
        if (FxdMvesCount == 0 && !LvlCmpltd)
        {
                SoundManager.SharedInstance.PlayClip("T n S Level failed", HUD.Instance.FXVolume, false);
               
                Count = 2;
                Player.GetComponent<CircleController>().enabled = false;
                Player.GetComponent<SwipeControls>().enabled = false;
                Timerbool = false;
                StartCoroutine(Delay());
            
        }
    
    }

    #endregion Level Actions

    #region LevelComplitionCanvas

    /// <summary>
    /// Shows the HUD canvas with the same flags LevelCompletedWithText uses, after 0.3 seconds.
    /// </summary>
    IEnumerator LevelCompletedWithTextCou()
    {
        yield return new WaitForSeconds(0.3f);
        HUD.Instance.ShowCanvas(false, false, true, false, true, false, false);
    }

    /// <summary>
    /// Builds the flavour line on the result panel. For a win, later checks override earlier ones,
    /// and an empty result falls back to entry 7 for levels above 1. Example: Lno 60 with no star
    /// goes 5, then 6, then 7 or 8; Lno 30 with a star keeps 1; Lno 5 matches nothing and ends at
    /// 7; Lno 140 ends at 10 either way.
    /// </summary>
    public void LevelCompletedWithText()
    {
        string SltCondtnTxt = string.Empty;
    
        
        if (Count == 1)
        {
            if (Lno == 1 || Lno == 21 || Lno == 51 || Lno == 81 || Lno == 111)
            {
                SltCondtnTxt =  LvlConditionsText[0];
            }

            if (Lno > 21 && Lno <= 49)
            {
                SltCondtnTxt = LvlConditionsText[1];
            }

            if (Lno == 50)
            {
                SltCondtnTxt = LvlConditionsText[2];
            }
            if (Lno == 20)
            {
                SltCondtnTxt = LvlConditionsText[3];
            }
            if (Lno >= 51)
                SltCondtnTxt = LvlConditionsText[5];

            if (Lno >= 51 && GainedStarsCount == 0 && SltCondtnTxt != string.Empty)
            {
                SltCondtnTxt = LvlConditionsText[6];
            }

            if (Lno >= 21  && GainedStarsCount == 0 && SltCondtnTxt != string.Empty)
            {
                // Unity's integer Random.Range excludes the upper bound, so this picks entry 7 or
                // 8.
                SltCondtnTxt = LvlConditionsText[UnityEngine.Random.Range(7, 9 )];
            }
            
            if (Lno == 140)
            {
                SltCondtnTxt = LvlConditionsText[10];
            }
            if (Lno == 80)
            {
                SltCondtnTxt = LvlConditionsText[11];
            }
            if (Lno > 1 &&  SltCondtnTxt == string.Empty)
            {
                SltCondtnTxt = LvlConditionsText[7];
            }

            // Shows the text child and hides children 1 and 2 of the completion panel before
            // showing the canvas; the panel's child order must match these indices.
            HUD.Instance.LvlCompletedPanel.transform.GetChild(0).gameObject.SetActive(true);
            HUD.Instance.LvlCompletedPanel.transform.GetChild(0).GetChild(2).GetComponent<Text>().text = SltCondtnTxt;
            HUD.Instance.LvlCompletedPanel.transform.GetChild(1).gameObject.SetActive(false);
            HUD.Instance.LvlCompletedPanel.transform.GetChild(2).gameObject.SetActive(false);
            HUD.Instance.ShowCanvas(false, false, true, false, true, false, false);
        }

        if (Count == 2)
        {
            HUD.Instance.RetryPanel.transform.GetChild(0).gameObject.SetActive(true);
            // Picks failure text 12, 13 or 14, since the upper bound is excluded.
            HUD.Instance.RetryPanel.transform.GetChild(0).GetChild(2).GetComponent<Text>().text = LvlConditionsText[UnityEngine.Random.Range(12,15)];
            HUD.Instance.RetryPanel.transform.GetChild(1).gameObject.SetActive(false);
        }
     
    }

    /// <summary>
    /// Fires the LvlCmplte animation trigger on the panel matching Count, then after 0.2 s reruns
    /// Delay, so the win or fail handler runs about 0.7 s after this call.
    /// </summary>
    public void LvlConditionWithTouch()
    {
        if (Count == 1)
        {      
            HUD.Instance.LvlCompletedPanel.transform.GetChild(0).GetComponent<Animator>().SetTrigger("LvlCmplte");
        }
        if (Count == 2)
        {
            HUD.Instance.RetryPanel.transform.GetChild(0).GetComponent<Animator>().SetTrigger("LvlCmplte");
        }
        StartCoroutine("LvlConditionAfterTouch");
    }

   
    IEnumerator  LvlConditionAfterTouch()
    {
        yield return new WaitForSeconds(0.2f);
        StartCoroutine(Delay());
    }

    /// <summary>
    /// Disables player movement and swipe input.
    /// </summary>
    public void LevelFailInBackBtn()
    {
        Player.GetComponent<CircleController>().enabled =false;
        Player.GetComponent<SwipeControls>().enabled = false;
    }
    #endregion

  	
    /// <summary>
    /// Refreshes the remaining-moves label: MaxMoves[Lno] of 20 with 7 moves used shows "13".
    /// </summary>
    public void NumMoves()
    {
        MovesCount.text = (MaxMoves[Lno] - FixedMoves).ToString();
    }
    // Update is called once per frame
    void Update()
    {
        // Accumulates frame time only while Timerbool is set; GotoLevelDelay zeroes TimeCount and
        // CheckLevelComplition clears the flag on a win or loss.
        if (Timerbool)
        {
            TimeCount += Time.deltaTime;

            TimeSpan time = TimeSpan.FromSeconds(TimeCount);

            // Shows only the minutes and seconds components: 75.4 s shows "01:15", and 3700 s
            // shows "01:40" because the hour is dropped.
            TimerText.text = string.Format("{0:D2}:{1:D2}", time.Minutes, time.Seconds);
        }
    }

    public void StrsLvlCmpCheck()
    {
        if(FixedMoves > Moves[Lno] && !LvlCmpltd)
        {
        }
    }
	
	void MStarsReset() 
	{
		Mstr1MvCheck = false;
	}

	/// <summary>
	/// Restores Level[Lno] to its starting state while leaving it inactive. The level is switched
	/// on first because GetComponentsInChildren skips inactive children by default, and switched
	/// off again at the end.
	/// </summary>
	public void AfterPressingRetry()
	{
		MovesCheck = false;
        CircleController.dntCollideOnGameStart = false;
		LvlCmpltd = false;
		Level [Lno].SetActive (true);

        l_retryobj.SetActive(false);
        l_PlayObj.SetActive(true);
		TintedBlocks = Level [Lno].transform.GetComponentsInChildren<EditorControl> ();
		for (int i = 0; i < TintedBlocks.Length; i++) {
			// Each EditorControl may hold a Block, a DirectionTranslator or both; each one present
			// is reset, and resetting a translator also clears the player's translator flag.
			if (TintedBlocks [i].GetComponentInChildren<Block> ()) {
				TintedBlocks [i].GetComponentInChildren<Block> ().AfterRestart ();
			}
			if (TintedBlocks [i].GetComponentInChildren<DirectionTranslator> ()) {
				TintedBlocks [i].GetComponentInChildren<DirectionTranslator>().AfterRestart();
				Player.GetComponent<CircleController> ().directionTranslator = false;
                

            }
		}
        // The player returns to the level's "Pos1" marker with its undo history emptied, then is
        // hidden while its controls are re-enabled.
        Player.transform.position = Level [Lno].transform.FindChild ("Pos1").transform.position;
        Player.GetComponent<CircleController> ().UndoList.Clear ();
        Player.SetActive(false);
        PlaneShade.SetActive(false);
        Player.GetComponent<CircleController> ().enabled = true;
		Player.GetComponent<SwipeControls> ().enabled = true;
		Level [Lno].SetActive (false);
	}
    
    /// <summary>
    /// Stops all five game tracks and the menu track, then picks one by level: up to 20 uses track
    /// 01, 21–50 track 02, 51–80 track 03, 81–110 track 04, and higher numbers track 05. Example:
    /// Lno 65 selects track 03.
    /// </summary>
    public void BGMusicSelect()
    {
        for (int i = 1; i < 6; i++)
        {
            SoundManager.SharedInstance.StopSound("Tints and shades_Game BG 0" + i);
        }

        SoundSltText = string.Empty;

        SoundManager.SharedInstance.StopSound("T n S new menu BG 01");
        if (Lno <= 20)
        {
            SoundSltText = "Tints and shades_Game BG 01";
            // Plays the chosen track only when the sound manager's list does not already hold the
            // object named "Audio: " plus the track name.
            if (!SoundManager.SharedInstance.m_ptrSounds.Contains(GameObject.Find("Audio: " + SoundSltText)))
            {
                SoundManager.SharedInstance.PlayClip("Tints and shades_Game BG 01", HUD.Instance.MusicVol, true);
            }
           
        }
        else if (Lno <= 50)
        {
            SoundSltText = "Tints and shades_Game BG 02";
            if (!SoundManager.SharedInstance.m_ptrSounds.Contains(GameObject.Find("Audio: " + SoundSltText)))
            {
                SoundManager.SharedInstance.PlayClip("Tints and shades_Game BG 02", HUD.Instance.MusicVol, true);
            }
            
        }
        else if (Lno <= 80)
        {
            SoundSltText = "Tints and shades_Game BG 03";
            if (!SoundManager.SharedInstance.m_ptrSounds.Contains(GameObject.Find("Audio: " + SoundSltText)))
            {
                SoundManager.SharedInstance.PlayClip("Tints and shades_Game BG 03", HUD.Instance.MusicVol, true);
            }
            
        }
        else if (Lno <= 110)
        {
            SoundSltText = "Tints and shades_Game BG 04";
            if (!SoundManager.SharedInstance.m_ptrSounds.Contains(GameObject.Find("Audio: " + SoundSltText)))
            {
                SoundManager.SharedInstance.PlayClip("Tints and shades_Game BG 04", HUD.Instance.MusicVol, true);
            }
            
        }
        else
        {
            SoundSltText = "Tints and shades_Game BG 05";
            if (!SoundManager.SharedInstance.m_ptrSounds.Contains(GameObject.Find("Audio: " + SoundSltText)))
            {
                SoundManager.SharedInstance.PlayClip("Tints and shades_Game BG 05", HUD.Instance.MusicVol, true);
            }
            }
        }

    

    public void ShowPrologue()
    {
        Prologue.SetActive(true);
    }
 
    /// <summary>
    /// Clears the HUD completion flag; level 1 also rewinds and hides the prologue before the
    /// delayed load.
    /// </summary>
    public void GotoLevel(int LvlNum)
    {
        HUD.Instance.LvlComplete = false;
        if (LvlNum == 1)
        {
            Prologue.transform.GetChild(0).GetComponent<Animator>().SetTrigger("Reverse");
            Prologue.SetActive(false);
        }
        
        StartCoroutine("WaitForLevel", LvlNum);
    }

    /// <summary>
    /// After 0.4 s, proceeds only if the saved "LevelNumber" is at least LvlNum, so locked levels
    /// do nothing. From the menu it sets Lno and opens the mission popup with the move limits; when
    /// already in a mission or in game it enters play directly and clears the mission flag.
    /// </summary>
    IEnumerator WaitForLevel(int LvlNum)
    {
       
        yield return new WaitForSeconds(0.4f);
        if (PlayerPrefs.GetInt("LevelNumber") >= LvlNum)
        {
            HUD.Instance.count1 = 0;
            if (!HUD.Instance.InpMisnBool && !HUD.Instance.InGame)
            {
                HUD.Instance.LevelSelctn.SetActive(true);
                Lno = LvlNum;
                MissionUI.SetActive(true);
                HUD.Instance.MissionGameBool = true;
                MaxMovesInMissiontxt.text = MaxMoves[Lno].ToString();
                MinMovesInMissiontxt.text = Moves[Lno].ToString();
            }
            else
            {
                GotoLvlSelFromMission();
                HUD.Instance.InpMisnBool = false;
            }
        }
    }

    /// <summary>
    /// Runs 0.45 s after the MissionRevTrig trigger. While DelayCheck is still false the
    /// level-selection screen is hidden before the level starts; afterwards GotoLevelDelay runs
    /// directly.
    /// </summary>
    IEnumerator GotolvlDelay()
    {
        yield return new WaitForSeconds(0.45f);
        MissionUI.SetActive(false);
        MStarsReset();
        if (!DelayCheck)
        {
            StartCoroutine(LevlCmpMenuDelay());
        }
        else 
        {
            GotoLevelDelay();
        }
    }

    /// <summary>
    /// Leaves the mission popup for the home state without starting the level.
    /// </summary>
    public void MissionClose()
    {
        HUD.Instance.InHome = true;
        HUD.Instance.InGame = false;
        MissionUI.SetActive(false);
        HUD.Instance.MissionGameBool = false;
    }

    /// <summary>
    /// Entry point from the mission popup: caches ads, switches the HUD to in-game, plays the
    /// popup's reverse trigger, then continues in GotolvlDelay.
    /// </summary>
    public void GotoLvlSelFromMission()
    {
        CacheAdmobInterstial();
        Chartboost.cacheInterstitial(CBLocation.Default);
        Chartboost.cacheRewardedVideo(CBLocation.Default);
        HUD.Instance.InHome = false;
        HUD.Instance.InGame = true;
        HUD.Instance.MissionGameBool = false;
        MissionUI.transform.GetChild(1).GetComponent<Animator>().SetTrigger("MissionRevTrig");
        StartCoroutine(GotolvlDelay());
    }

    IEnumerator LevlCmpMenuDelay()
    {
        yield return new WaitForSeconds(0f);
        HUD.Instance.LevelSelctn.SetActive(false);
        GotoLevelDelay();
    }

    /// <summary>
    /// Sets up Lno for play. Player restrictions apply except on levels 1, 9, 21, 51, 81 and 111.
    /// Time and score are zeroed, and the timer starts unless the hint replay flag is set.
    /// </summary>
    public void GotoLevelDelay()
    {
        if( Lno != 1 && Lno != 21 && Lno != 9 && Lno != 51 && Lno != 81 && Lno != 111)
        {
            Player.GetComponent<CircleController>().PlrRestrictions();
        }
        TimeCount = 0;
        Score = 0;
        if (!HUD.Instance.HintBtnDblCheckBool)
        {
            Timerbool = true;
        }
        


        // Board layout, camera size and shade placement are chosen by level number, first match
        // wins. Example: Lno 53 matches the third branch (size 4.1), Lno 60 the fifth (4.6), and
        // Lno 45 falls through to the last (5.2).
        if (Lno < 2)
        {
            Camera.main.orthographicSize = 3f;
            GameObject.Find("Camera").transform.GetComponent<Camera>().orthographicSize = 3f;
            Level4_8.SetActive(true);
            Boundary_Colliders.transform.localPosition = new Vector3(3f,1.5f,0);
            Boundary_Colliders.transform.localScale = new Vector3(1.5f, 1.5f,0);
            PlaneShade.SetActive(true);
            PlaneShade.transform.localPosition = new Vector3(3.24f,1.37f,3);
            PlaneShade.transform.localScale = new Vector3(0.34f, 0.33f, 0.235f);

        }
        else if(Lno < 10)
        {
            Camera.main.orthographicSize = 3.5f;
            GameObject.Find("Camera").transform.GetComponent<Camera>().orthographicSize = 3.5f;
            Level9_16.SetActive(true);
            Boundary_Colliders.transform.localPosition = new Vector3(3, 1.5f, 0);
            Boundary_Colliders.transform.localScale = new Vector3(1.8f, 1.8f, 0);
            PlaneShade.SetActive(true);
            PlaneShade.transform.localPosition = new Vector3(3.17f,1.19f, 3);
            PlaneShade.transform.localScale = new Vector3(0.354f, 0.32f, 0.35f);
        }
        else if ((Lno < 19) || (Lno < 56 && Lno > 50) || (Lno < 86 && Lno > 80) || (Lno < 22 && Lno > 18) || (Lno < 116 && Lno > 110))
        {
                Camera.main.orthographicSize = 4.1f;
                GameObject.Find("Camera").transform.GetComponent<Camera>().orthographicSize = 4.1f;
               Level17_25.SetActive(true);
                Boundary_Colliders.transform.localPosition = new Vector3(3f, 1f, 0);
                Boundary_Colliders.transform.localScale = new Vector3(2.3f, 2.5f, 0);
                PlaneShade.SetActive(true);
                PlaneShade.transform.localPosition = new Vector3(3.3f,0.95f,3);
                PlaneShade.transform.localScale = new Vector3(0.4693f, 0, 0.47f);
        }
        else if (Lno < 29 && Lno > 21)
        {
                Boundary_Colliders.transform.localPosition = new Vector3(3.05f, 1.5f, 0);
                Boundary_Colliders.transform.localScale = new Vector3(3f , 2f, 0);
                Level26_30.SetActive(true);
                Camera.main.orthographicSize = 4.1f;
                GameObject.Find("Camera").transform.GetComponent<Camera>().orthographicSize = 4f;
            PlaneShade.SetActive(true);
                PlaneShade.transform.localPosition = new Vector3(3.29f,1.1f,3);
                PlaneShade.transform.localScale = new Vector3(0.5758f, 0, 0.4639f);
        }
        else if ((Lno < 35 && Lno > 28) || (Lno < 66 && Lno > 55) || (Lno < 96 && Lno > 85) || (Lno < 121 && Lno > 115))
        {
            Boundary_Colliders.transform.localPosition = new Vector3(3,1,0);
            Boundary_Colliders.transform.localScale = new Vector3(2.8f, 2.8f, 0);
            Level32_38.SetActive(true);
            Camera.main.orthographicSize = 4.6f;
            GameObject.Find("Camera").transform.GetComponent<Camera>().orthographicSize = 4.6f;
            PlaneShade.SetActive(true);
            PlaneShade.transform.localPosition = new Vector3(3.22f,0.87f,3);
            PlaneShade.transform.localScale = new Vector3(0.58f, 0,0.59f);
        }
        else if (Lno < 43 && Lno > 34)
        {
            Boundary_Colliders.transform.localPosition = new Vector3(2.98f,1.11f,0);
            Boundary_Colliders.transform.localScale = new Vector3(3.2f, 3f, 0);
            Level39_49.SetActive(true);
            Camera.main.orthographicSize = 5.2f;
            GameObject.Find("Camera").transform.GetComponent<Camera>().orthographicSize = 5.2f;
            PlaneShade.SetActive(true);
            PlaneShade.transform.localPosition = new Vector3(3.16f,0.69f,3);
            PlaneShade.transform.localScale = new Vector3(0.698f, 0,0.58f);
        }
        else
        {
            Boundary_Colliders.transform.localPosition = new Vector3(3, 1, 0);
            Boundary_Colliders.transform.localScale = new Vector3(3.2f, 3.5f, 0);
            Level1_3.SetActive(true);
            Camera.main.orthographicSize = 5.2f;
            GameObject.Find("Camera").transform.GetComponent<Camera>().orthographicSize = 5.2f;
            PlaneShade.SetActive(true);
            PlaneShade.transform.localPosition = new Vector3(3.26f,0.48f,3);
            PlaneShade.transform.localScale = new Vector3(0.698f, 0, 0.66f);
        }
        // Resets move state: the budget counter is loaded from MaxMoves[Lno], used moves are
        // zeroed and the label shows the full budget, with MovesCheck on and LvlCmpltd off so
        // CheckLevelComplition can report a fresh outcome.
        Level[Lno].SetActive(true);
       
        FixedMoves = 0;
        FxdMvesCount = MaxMoves[Lno];
        MovesCount.text = (MaxMoves[Lno] - FixedMoves).ToString();
        MovesCheck = true;
        LvlCmpltd = false;

        Player.transform.position = Level[Lno].transform.FindChild("Pos1").transform.position;
        Player.GetComponent<CircleController>().UndoList.Clear();
        // With the hint replay flag set, the player is not shown and its controls are not
        // re-enabled here.
        if (!HUD.Instance.HintBtnDblCheckBool)
        {
            Player.SetActive(true);
            Player.GetComponent<CircleController>().enabled = true;
            Player.GetComponent<SwipeControls>().enabled = true;
        }
        
        HUD.Instance.GotoGamePlay();
        // Marks that a level has been entered, so later mission entries skip hiding the selection
        // screen in GotolvlDelay.
        DelayCheck = true;
        Achievements.instance.OnLevelBeginAchievements();
        
        
	}
    
}
