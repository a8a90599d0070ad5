/*
 * Drives the menu and in-game panels of a level-based puzzle game and keeps player progress in
 * PlayerPrefs. One HUD instance switches panels through ShowCanvas. LevelSelection.Instance
 * supplies the current level number (Lno), the level objects and the player; enabling or disabling
 * the player's CircleController and SwipeControls freezes or resumes play. Progress runs from
 * LevelCompletePanel, which stores best moves, time and stars per level, to StarChecking, which
 * raises the "LevelNumber" unlock counter or holds it at a world's star gate. LevelUnlock and
 * SettingStars then redraw the level select. Update polls the back key, the sound sliders and a
 * half-hour hint refill timer each frame.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;

public class HUD :MonoBehaviour
{
	/// <summary>
	/// Set in Start, so other scripts that read HUD.Instance before this component's Start has run
	/// get null.
	/// </summary>
	public static HUD Instance;
	/// <summary>
	/// Level select roots, one per world, indexed by MisNo; after a refresh switches them all off,
	/// callers turn on only the current world's entry again.
	/// </summary>
	public GameObject[] LevelUI1_30;
	/// <summary>
	/// Index 0 holds the music Slider and index 1 a button whose first child is the muted icon;
	/// SfxObj uses the same layout for sound effects.
	/// </summary>
	public GameObject[] MusicObj;
	public GameObject[] SfxObj;
	public GameObject LevelSelctn;
	public GameObject PausePanel;
	public GameObject Home;
	public GameObject LvlCompletedPanel;
	public GameObject RetryPanel;
	public GameObject TutorialPanel;
	public GameObject GamePlayPanel;
	public GameObject GameEnd;
	public GameObject HintArrow;
	public GameObject OptionPanel;
	public GameObject WorldPanel;
	public GameObject InfoPanelObj;
	public GameObject DullObj;
	public GameObject G_video;
	public GameObject g_buy;
	public GameObject ThreeStarGo;
	public GameObject ZeroStarGo;
	public GameObject TimerGo;
	public GameObject BoardBtnobj;
	public GameObject CartObj;
	public GameObject TutorialObj;
	public GameObject ExitPanelObj;

	public GameObject WorldSelectPartcle;
	public Image StripeImage;
	public Image ThreeStrImg;
	public Image ZeroStrImg;
	public Image TimerImg;
	public Image HintTimerImg;

	public Text DisplayText;
	public Text HintText;
	public Text W_starText1;
	public Text W_starText2;
	public Text W_starText3;
	public Text W_starText4;
	public Text W_starText5;
	public Text P_levelNoText;
	public Text P_MinMovesText;
	public Text FiftySpellTxt;
	public Text HrndSpellTxt;
	public Text TwoHndrdSpellTxt;
	public Text NoAdsSpellTxt;
	public Text UnlockAllSpellTxt;

	/// <summary>
	/// Index of the current world, 0 to 4, used to pick the LevelUI1_30 root and the level range in
	/// LevelsStarDisplay.
	/// </summary>
	public int MisNo=0;
	/// <summary>
	/// Stored star count per level, where index i holds level i+1; StarsUpdate refills it, and
	/// LevelUnlock and StarChecking sum it.
	/// </summary>
	public int[] LvlWiseStarCountArr;
	/// <summary>
	/// WorldCount and StarCount are parallel arrays: at the level numbered WorldCount[i], the stars
	/// of all levels up to it must total at least StarCount[i] before the unlock counter moves past
	/// it.
	/// </summary>
	public int[] WorldCount;
	public int[] StarCount;
	public int LevelUnlockNum;
	public int LevelWiseStarCountNum;
	public int WorldStarCount=0;
	public bool Next;
	public bool b_music;
	public bool DisplayBool;
	public bool EnergyTimerBool;
	/// <summary>
	/// True while a hint refill is counting down; Update then calls CheckTimer each frame.
	/// </summary>
	public bool HintTimerBool=false;
	public bool InHome;
	public bool InGame=false;
	public bool InpMisnBool;
	public bool LvlUnConBool;
	public bool Achivmnt4DontUnlock;
	public bool WorldSelectBool=false;
	public bool DrawLineLvl=false;
	public bool HintGamebool;
	public bool MissionGameBool=false;
	public bool LvlComplete=false;
	public bool btnDisplayBool=false;
	public bool TutWrlOrHomeBool=false;
	/// <summary>
	/// Set on the first accepted hint press; while it stays true, HintActivate refuses later
	/// presses.
	/// </summary>
	public bool HintBtnDblCheckBool=false;
	public bool b_SFX { get; set; }
	/// <summary>
	/// Setting this also starts or stops the menu background loop through SoundManager, depending
	/// on the new value.
	/// </summary>
	public bool b_Music
	{
		get
		{
			return this.b_music;
		}
		set
		{
			this.b_music = value;
			if(!b_music)
			{
				SoundManager.SharedInstance.PlayClip("T n S new menu BG 01",MusicVol,true);
			}
			else
			{
				SoundManager.SharedInstance.StopSound("T n S new menu BG 01");
			}
		}
	}

	public Transform[] PartclePos;
	public GameObject[] WorldUnlock;
	
	public Sprite LvlSelBlackStar;
	public Sprite LvlSelGoldStar;
	public ParticleSystem PlayParticle;
	public ParticleSystem OptionParticle;
	public ParticleSystem ExitParticle;
	
	private DateTime currentDate;
	private DateTime oldDate;
	private TimeSpan difference;
	public float min;
	public int WorldSelectCount;
	public int ReffWorldSlct=10;
	public int CurrWorld;
	
	/// <summary>
	/// Number of hints used in this session; Achievemnts passes it to the per-world achievement
	/// checks.
	/// </summary>
	public int count1=0;
	public DateTime Oldtime;
	public DateTime Newtime;
	public int Tutcount;
	public int lvlSelStarCount;
	public Text World1time_text;
	public Text World2time_text;
	public Text World3time_text;
	public Text World4time_text;
	public Text World5time_text;

	private long hintPressTime;
	/// <summary>
	/// Seconds added up in Update while EnergyTimerBool is true.
	/// </summary>
	public float EnergyTimeCount=0;
	public float FXVolume;
	
	public float MusicVol;

	/// <summary>
	/// Reset to 1 by LvlSelection and LvlCompleteNext.
	/// </summary>
	private static int count = 1;

	

#region Health Bar Setting

	/// <summary>
	/// Upper bound for the stripe fill; SetAmount wraps min back to 0 once it reaches this value.
	/// </summary>
	public float  max=1;
	
	/// <summary>
	/// Hides the seven tutorial pages (indices 0 to 6) and the tutorial object and clears the
	/// tutorial level. It then returns to Home when TutWrlOrHomeBool shows the tutorial was opened
	/// from Home, and to the world panel otherwise.
	/// </summary>
	public void HideTutorial()
	{
		for(int i=0;i<7;i++)
		{
			TutorialsLvlSelControl.Instance.Tutorial[i].SetActive(false);
		}
		// Clears the menu panels before either Home or the world panel is shown below.
		ShowCanvas(false,false,false,false,false,false,false);
		TutorialObj.SetActive(false);
		TutorialsLvlSelControl.Instance.LevelNo=0;

		if(TutWrlOrHomeBool)
		{
			Home.SetActive(true);
			TutWrlOrHomeBool=false;
		}
		else
		{
			WorldPanel.SetActive(true);
		}
	}

	/// <summary>
	/// Records the Home origin first, so HideTutorial knows to return there.
	/// </summary>
	public void ShowHomeTutorial()
	{
		TutWrlOrHomeBool=true;
		ShowTutorial();
		TutorialsLvlSelControl.Instance.ShowAllTutorials();
	}

	/// <summary>
	/// Shared entry for all three tutorial openers: sets the main orthographic camera size to 4.5,
	/// clears the menu panels and shows the tutorial object. The caller then picks which pages
	/// TutorialsLvlSelControl shows.
	/// </summary>
	public void ShowTutorial()
	{
		Camera.main.orthographicSize = 4.5f;
		ShowCanvas(false,false,false,false,false,false,true);
		TutorialObj.SetActive(true);
	}

	public void ShowTutorailWorld_1()
	{
		WorldPanel.SetActive(false);
		ShowTutorial();
		TutorialsLvlSelControl.Instance.TutAtLevel_1();
	}

	/// <summary>
	/// Keeps the requested level in Tutcount and passes it to TutorialsLvlSelControl.TutFrmLvl
	/// after the tutorial object is shown.
	/// </summary>
	public void ShowTutorailFrmWorld_2(int Lvl)
	{
		WorldPanel.SetActive(false);
		Tutcount=Lvl;
		ShowTutorial();
		TutorialsLvlSelControl.Instance.TutFrmLvl(Lvl);
	}

	/// <summary>
	/// btnDisplayBool mirrors BoardBtnobj's active state, so each press flips it.
	/// </summary>
	public void BtnDisplay()
	{
		if(!btnDisplayBool)
		{
			BoardBtnobj.SetActive(true);
			btnDisplayBool=true;
		}else
		{
			BoardBtnobj.SetActive(false);
			btnDisplayBool=false;
		}
	}

	/// <summary>
	/// Opens the shop and fills each price label with the string stored under its PlayerPrefs key,
	/// using a fixed text when the key is absent; then logs an analytics event.
	/// </summary>
	public void CartOpen()
	{

		CartObj.SetActive(true);

		if(PlayerPrefs.HasKey("PackOf50Spell_price"))
		{
			FiftySpellTxt.text= PlayerPrefs.GetString("PackOf50Spell_price");

		}else
		{
			FiftySpellTxt.text=" Rs 150";
		}
		
		if(PlayerPrefs.HasKey("PackOf100Spell_price"))
		{
			HrndSpellTxt.text= PlayerPrefs.GetString("PackOf100Spell_price");
		}else
		{
			HrndSpellTxt.text=" Rs 200";
		}
		
		if(PlayerPrefs.HasKey("PackOf200Spell_price"))
		{
			TwoHndrdSpellTxt.text= PlayerPrefs.GetString("PackOf200Spell_price");
		}else
		{
			TwoHndrdSpellTxt.text=" Rs 250";
		}
		
		if(PlayerPrefs.HasKey("RemoveAds"))
		{
			NoAdsSpellTxt.text= PlayerPrefs.GetString("RemoveAds");
		}else
		{
			NoAdsSpellTxt.text=" Rs 300";
		}
		
		if(PlayerPrefs.HasKey("UnlockAllWorlds"))
		{
			UnlockAllSpellTxt.text= PlayerPrefs.GetString("UnlockAllWorlds");
		}else
		{
			UnlockAllSpellTxt.text=" Rs 350";
		}

		SA_Singleton<AndroidGoogleAnalytics>.instance.SendEvent("Monetization","Cart Butoon Clicked", "click on Cart Button");
		
		
	}
	public void CartClose()
	{
		CartObj.SetActive(false);
		// Marks the player as back on Home, which lets a later back-key press open the exit panel.
		InHome =true;

	}
#endregion Health bar Settings

#region Sound Manager
	

	
    /// <summary>
    /// Fills missing PlayerPrefs with defaults, restores the sound settings to the sliders and mute
    /// icons, and starts the delayed reveal of Home's button.
    /// </summary>
    void Start()
	{
	
        DrawLineLvl=false;
		dt = DateTime.Now;
		MusicVol=1;

		// GenerateHint is 1 when a hint refill was running when the game last closed. Setting
		// HintTimerBool resumes it, and because CheckTimer measures from the saved start time,
		// time spent closed counts toward the refill.
		if(PlayerPrefs.GetInt("GenerateHint")==1)
		{
			HintTimerBool=true;
		}
		InHome=true;

		if(!PlayerPrefs.HasKey("LevelNumber"))
		{
			PlayerPrefs.SetInt("LevelNumber",1);
		}
		
		if(!PlayerPrefs.HasKey("HintNumber"))
		{
			// New players start with HintNumber 6, which shows as 5 because the label always
			// displays HintNumber minus 1.
			PlayerPrefs.SetInt("HintNumber",6);
		}
		
		HintText.text=(PlayerPrefs.GetInt("HintNumber")-1).ToString();
		
		Instance=this;

		b_SFX =true;


		FXVolume=1;
		
		if(!PlayerPrefs.HasKey("Music"))
		{
			PlayerPrefs.SetInt("Music",1);
			PlayerPrefs.SetFloat("Music",1);
		}

		if(!PlayerPrefs.HasKey("SFX"))
		{
			PlayerPrefs.SetInt("SFX",1);
		}
		
		if(!PlayerPrefs.HasKey("Sound"))
		{
			PlayerPrefs.SetFloat("Sound",1);
		}

		// Convert.ToBoolean maps any non-zero int to true.
		b_Music=Convert.ToBoolean(PlayerPrefs.GetInt("Music"));
		b_SFX=Convert.ToBoolean(PlayerPrefs.GetInt("SFX"));

		StartCoroutine("DoorOpen");
		
		// A stored value of exactly 1 means on: the slider is set full and the mute icon hidden.
		// Any other value sets the slider to 0 and shows the icon.
		if(PlayerPrefs.GetFloat("Music")==1)
		{
			MusicObj[1].transform.GetChild(0).gameObject.SetActive(false);
			MusicObj[0].GetComponent<Slider>().value=1;
		}
		else
		{
			MusicObj[1].transform.GetChild(0).gameObject.SetActive(true);
			MusicObj[0].GetComponent<Slider>().value=0;
		}


		
		if(PlayerPrefs.GetFloat("Sound")==1)
		{
			SfxObj[1].transform.GetChild(0).gameObject.SetActive(false);
			SfxObj[0].GetComponent<Slider>().value=1;
		}
		else
		{
			SfxObj[1].transform.GetChild(0).gameObject.SetActive(true);
			SfxObj[0].GetComponent<Slider>().value=0;
		}


		SA_Singleton<AndroidGoogleAnalytics>.Instance.StartTracking();


	}
	
	/// <summary>
	/// Waits four seconds after start, then shows Home's second child, which LvlSelection later
	/// animates.
	/// </summary>
	IEnumerator DoorOpen()
	{
		yield return new WaitForSeconds(4);
		Home.transform.GetChild(1).gameObject.SetActive(true);
	}
	
	/// <summary>
	/// When the app goes to the background during play, opens the pause panel so the level timer
	/// and controls stop; nothing happens while a hint is showing.
	/// </summary>
	void OnApplicationPause(bool pauseStatus)
	{
		if(pauseStatus)
		{
			if(InGame && !HintGamebool)
			{
				PauseMethod();
			}

		}
	}

	/// <summary>
	/// Shows the current world's level select root only when a caller has set LvlUnConBool, and
	/// clears the flag so a repeated call does nothing.
	/// </summary>
	void LvlUnlockMethod()
	{
		if(LvlUnConBool)
		{
			LvlUnConBool=false;
			LevelUI1_30[MisNo].SetActive(true);


		}
	}
	
#endregion sound manager

#region Info panel and World select
	public void InfoPanel()
	{
		InfoPanelObj.SetActive(true);
	}

	public void InfoPanelClose()
	{
		InfoPanelObj.SetActive(false);
	}

	#region Info panel Buttons
	/// <summary>
	/// The info panel links open outside the game through Application.OpenURL.
	/// </summary>
	public void Link()
	{
		Application.OpenURL("http://gamestudio.example/");
	}

	public void PrivacyPolicy()
	{
		Application.OpenURL("http://gamestudio.example/privacy-policy/");
	}

	public void Eula()
	{
		Application.OpenURL("http://gamestudio.example/eula/");
	}

	public void Support()
	{
		Application.OpenURL("http://gamestudio.example/support/");
	}

	#endregion Info panel Buttons

	/// <summary>
	/// Opens world number 0 to 4 only when the saved LevelNumber is past the last level of the
	/// previous world. For example, with LevelNumber 21, world 1 (threshold 20) opens and world 2
	/// (threshold 50) is ignored. A number outside 0 to 4 throws IndexOutOfRangeException.
	/// </summary>
	public  void WorldSelect(int number)
	{

		int[] lastLevelBeforeWorld= new int[]{0,20,50,80,110};
		
		CurrWorld=number;
		
		if(PlayerPrefs.GetInt("LevelNumber")>lastLevelBeforeWorld[number])
		{
			SoundManager.SharedInstance.PlayClip("T n S chapter click",FXVolume,false);
			WorldSelectCount=0;
			MisNo=number;
		
			// The reverse animation plays first; WorldSelectCou waits 1.5 seconds for it before
			// swapping panels.
			WorldPanel.transform.GetChild(0).GetComponent<Animator>().SetTrigger("WorldRevTrig");
			StartCoroutine(WorldSelectCou());
		}
	}
	
	/// <summary>
	/// After the world panel's exit animation, shows the level select and rebuilds it. StarsUpdate
	/// must run before LevelUnlock and SettingStars, because both read LvlWiseStarCountArr.
	/// </summary>
	IEnumerator WorldSelectCou()
	{
		yield return new WaitForSeconds(1.5f);
		WorldPanel.SetActive(false);
		ShowCanvas(false,true,false,false,false,false,false);
		LevelsStarDisplay();
		StarsUpdate();
		LevelUnlock();
		SettingStars();	
		LevelUI1_30[MisNo].SetActive(true);
		
	}
	
	/// <summary>
	/// Hides each world's lock overlay once LevelNumber passes the previous world's last level.
	/// With LevelNumber 51, the first two overlays are hidden and the last two stay.
	/// </summary>
	public void UnlockWorlds()
	{
		if(PlayerPrefs.GetInt("LevelNumber")>20)
		{
			WorldUnlock[0].SetActive(false);
		}
		if(PlayerPrefs.GetInt("LevelNumber")>50)
		{
			WorldUnlock[1].SetActive(false);
		}
		if(PlayerPrefs.GetInt("LevelNumber")>80)
		{
			WorldUnlock[2].SetActive(false);
		}
		if(PlayerPrefs.GetInt("LevelNumber")>110)
		{
			WorldUnlock[3].SetActive(false);
		}
	}

	#region Health Bar Method
	/// <summary>
	/// Advances the stripe fill by 0.1 per call; SetAmount wraps it to empty once it reaches max.
	/// </summary>
	private void IncreasingHealth()
	{
		min+=0.1f;
		
		SetAmount(min);
		
	}
	
	/// <summary>
	/// Applies the fill, then tests the min field (not the argument) against max and empties the
	/// stripe when it is full, so the bar cycles from 0 up toward 1 and back.
	/// </summary>
	void SetAmount(float FillAmount)
	{
		StripeImage.fillAmount = FillAmount;          
		
		if (min >= max) // here filled is 100%, you can set/ as per your requruirement..
		{
			min=0;
			
			StripeImage.fillAmount=min;
		}
		else
		{
			
		}                
		
	}
#endregion health bar method

#endregion

	public void ExitClose()
	{
		ExitPanelObj.SetActive(false);
	}
	
	/// <summary>
	/// Each frame: handles the back key, syncs the sound settings, and runs the hint refill
	/// bookkeeping.
	/// </summary>
	void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{   
			// CartClose sets InHome true, so it is cleared straight after. That keeps this same
			// press from falling through to the exit panel check below; the info panel branch does
			// the same.
			if(CartObj.activeInHierarchy)
			{
				CartClose();
				InHome=false;
			}
			
			if(InfoPanelObj.activeInHierarchy)
			{
				InfoPanelClose();
				
				InHome=false;
			}
			
			// The exit confirmation opens only from Home. Otherwise, during play with no hint
			// showing and the gameplay panel up, the back key pauses instead.
			if(!InfoPanelObj.activeInHierarchy && InHome && !CartObj.activeInHierarchy)
			{
				if(Home.activeInHierarchy)
				{
					ExitPanelObj.SetActive(true);
				}	
				
			}
			else if(InGame && !HintGamebool && GamePlayPanel.activeInHierarchy)
			{
				PauseMethod();
			}
			
			if(WorldPanel.activeInHierarchy)
			{
				WorldToHome();
				InHome=true;
			}
			
			// Back from the level select goes to the world panel, but not while a mission view,
			// the mission UI or gameplay is showing.
			if(LevelSelctn.activeInHierarchy && !MissionGameBool && !LevelSelection.Instance.MissionUI.activeInHierarchy && !GamePlayPanel.activeInHierarchy)
			{
				LvlSelToHome();
			}
			
			if(LevelSelection.Instance.Prologue.activeInHierarchy)
			{
				LevelSelection.Instance.Prologue.transform.GetChild(0).GetComponent<Animator>().SetTrigger("Reverse");
				LevelSelection.Instance.Prologue.SetActive(false);
			}
		}

		// Runs every frame, so slider changes take effect at once.
		ResetSoundValues();

		// HintNumber 1 means no usable hints, since the label shows 0. The first frame this is
		// seen with no refill running, the current time is saved as a DateTime binary string, and
		// the refill, the video offer and the buy button are switched on.
		if(PlayerPrefs.GetInt("HintNumber")<=1)
		{
			HintTimerImg.fillAmount=0;
			
			if(PlayerPrefs.GetInt("GenerateHint")==0)
			{
				PlayerPrefs.SetString("HintPressTimer",DateTime.Now.ToBinary().ToString());
				PlayerPrefs.SetInt("GenerateHint",1);
				HintTimerBool=true;
				G_video.SetActive(true);
				g_buy.SetActive(true);
			}
		}

		// With two or more stored, any running refill is cancelled and the offers are hidden,
		// however the count was raised.
		if(PlayerPrefs.GetInt("HintNumber")>=2)
		{
			G_video.SetActive(false);
			g_buy.SetActive(false);
			HintTimerImg.fillAmount=1;
			HintTimerBool=false;
			PlayerPrefs.SetInt("GenerateHint",0);
		}
		
		
		if(HintTimerBool)
		{
			CheckTimer();
		}
		
		if(EnergyTimerBool)
		{
			EnergyTimeCount+=Time.deltaTime;
			
		}
	}


	/// <summary>
	/// On Home, the slider values become the stored on/off state and the volumes; a slider at 0 or
	/// below counts as muted. Outside Home, only the apply step below runs.
	/// </summary>
	void ResetSoundValues()
	{
		if(InHome)
		{
			if(PlayerPrefs.GetFloat("Music")==1)
			{
				PlayerPrefs.SetFloat("MusicVal",MusicObj[0].GetComponent<Slider>().value);
				PlayerPrefs.SetFloat("Music",1);
				MusicVol=MusicObj[0].GetComponent<Slider>().value;
			}
			else
			{
				MusicVol=0;
				PlayerPrefs.SetFloat("Music",0);
			}
			
			if(MusicObj[0].GetComponent<Slider>().value<=0)
			{
				MusicObj[1].transform.GetChild(0).gameObject.SetActive(true);
				PlayerPrefs.SetFloat("Music",0);
			}
			else
			{
				PlayerPrefs.SetFloat("Music",1);
				MusicObj[1].transform.GetChild(0).gameObject.SetActive(false);
			}
			
			if(SfxObj[0].GetComponent<Slider>().value<=0)
			{
				PlayerPrefs.SetFloat("Sound",0);
				SfxObj[1].transform.GetChild(0).gameObject.SetActive(true);
			}
			else
			{
				PlayerPrefs.SetFloat("Sound",1);
				SfxObj[1].transform.GetChild(0).gameObject.SetActive(false);
			}
			
			if(PlayerPrefs.GetFloat("Sound")==1)
			{
				PlayerPrefs.SetFloat("SoundVal",SfxObj[0].GetComponent<Slider>().value);
				PlayerPrefs.SetFloat("Sound",1);
				FXVolume=SfxObj[0].GetComponent<Slider>().value;
			}
			else
			{
				FXVolume=0;
				PlayerPrefs.SetFloat("Sound",0);
			}
		}

		// Pushes MusicVol to each AudioSource the SoundManager tracks, but only when it differs
		// from the volume last applied, so the loop does not run every frame.
		if(SoundManager.SharedInstance.MusicVolume!=MusicVol)
		{
			for(int i=SoundManager.SharedInstance.m_ptrSounds.Count-1;i>-1;i--)
			{
				SoundManager.SharedInstance.m_ptrSounds[i].GetComponent<AudioSource>().volume = MusicVol;	
			}
			
			SoundManager.SharedInstance.MusicVolume=MusicVol;
		}

	}

	/// <summary>
	/// Toggles sound effects between full and muted, updating the slider, the icon, the stored
	/// "Sound" value and FXVolume together.
	/// </summary>
	public void MuteSound()
	{
		if(PlayerPrefs.GetFloat("Sound")==0)
		{
			SfxObj[0].GetComponent<Slider>().value=1f;
			SfxObj[1].transform.GetChild(0).gameObject.SetActive(false);
			PlayerPrefs.SetFloat("Sound",1);
			FXVolume=1;
		}
		else
		{
			FXVolume=0;
			SfxObj[0].GetComponent<Slider>().value=0f;
			SfxObj[1].transform.GetChild(0).gameObject.SetActive(true);
			PlayerPrefs.SetFloat("Sound",0);
		}
	}

	/// <summary>
	/// The same toggle for music: a stored 0 becomes volume 1, and any other value becomes 0.
	/// </summary>
	public void MuteMusic()
	{
		if(PlayerPrefs.GetFloat("Music")==0)
		{
			MusicObj[0].GetComponent<Slider>().value=1f;
			MusicObj[1].transform.GetChild(0).gameObject.SetActive(false);
			PlayerPrefs.SetFloat("Music",1);
			MusicVol=1;
		}
		else
		{
			MusicVol=0;
			MusicObj[0].GetComponent<Slider>().value=0f;
			MusicObj[1].transform.GetChild(0).gameObject.SetActive(true);
			PlayerPrefs.SetFloat("Music",0);
		}
	}

	/// <summary>
	/// Reads the saved start time and shows the elapsed time on the hint ring as a fraction of 30
	/// minutes; 12 minutes after the start, for example, the ring is 0.4 full. Grants one hint once
	/// 30 minutes have passed.
	/// </summary>
	void CheckTimer()
	{
		currentDate = System.DateTime.Now;
		// The stored string was written from DateTime.ToBinary in Update, so DateTime.FromBinary
		// turns it back into the saved moment.
		hintPressTime = Convert.ToInt64(PlayerPrefs.GetString("HintPressTimer"));
		DateTime oldDate = DateTime.FromBinary(hintPressTime);
		difference = currentDate.Subtract(oldDate);
		
		HintTimerImg.fillAmount=(float)(difference.TotalMinutes / 30);
		
		if (difference.TotalMinutes >= 30)
		{
			// After the increase, Update sees the new count; at 2 or more it hides the offers and
			// stops the refill.
			PlayerPrefs.SetInt("HintNumber",PlayerPrefs.GetInt("HintNumber")+1);
			HintText.text=(PlayerPrefs.GetInt("HintNumber")-1).ToString();
			HintTimerBool=false;
			PlayerPrefs.SetInt("GenerateHint",0);
		}
	}
	
	public  void AppExit()
	{
		ExitParticle.Play();
		Application.Quit();
	}
	
	/// <summary>
	/// Requests a rewarded video from the ad component and logs the press; VideoWatch is the
	/// separate method that resumes play.
	/// </summary>
	public void HintVideo()
	{
		androidads_obnoTec.instance.ShowRewardedVideo();
		
		SA_Singleton<AndroidGoogleAnalytics>.instance.SendEvent("Monetization","Watch Video Button Clicked", "Get Free 1 Spell");

	}

	/// <summary>
	/// Resumes play after a video: restarts the level timer, sets FixedMoves to 4 and re-enables
	/// both player controls.
	/// </summary>
	public void VideoWatch()
	{
		LevelSelection.Instance.Timerbool=true;
		LevelSelection.Instance.FixedMoves=4;
		LevelSelection.Instance.Player.GetComponent<CircleController>().enabled=true;
		LevelSelection.Instance.Player.GetComponent<SwipeControls>().enabled=true;
		
	}
#region HintButtonPress

	/// <summary>
	/// Shows a hint for the current level: restarts the level, freezes the controls and timer,
	/// darkens the screen, and sends the hint arrow to the target held by the scene object named
	/// "HintPos_" plus the level number. The press is refused while a swipe reset is pending, while
	/// controls are off, or when HintNumber is 1.
	/// </summary>
	public void HintActivate()
	{
		SoundManager.SharedInstance.PlayClip("T n S hint",FXVolume,false);
		// The gameplay canvas drops to sorting order 0 on every press, even when the hint is then
		// refused.
		GamePlayPanel.GetComponent<Canvas>().sortingOrder = 0;
		if(!HintBtnDblCheckBool && LevelSelection.Instance.Player.GetComponent<CircleController>().enabled && !LevelSelection.Instance.Player.GetComponent<CircleController>().ResetSwipe && PlayerPrefs.GetInt("HintNumber")!=1)
		{
			HintBtnDblCheckBool=true;
			// The level restarts before the arrow appears, so the hint is shown on a freshly
			// restarted level.
			Retry_Inplay();
			HintGamebool=true;

			LevelSelection.Instance.Player.GetComponent<CircleController>().enabled=false;
			LevelSelection.Instance.Player.GetComponent<SwipeControls>().enabled=false;
			Debug.Log ("hint activated");
			DullObj.SetActive(true);

			int levelNo=LevelSelection.Instance.Lno;

			HintArrow.GetComponent<HintMovement>().TargetPos = GameObject.Find("HintPos_"+levelNo).GetComponent<Hint>().TargetPos;
			HintArrow.SetActive(true);
			count1++;
			LevelSelection.Instance.Timerbool=false;
			// One hint is spent: HintNumber 3 (label 2) becomes 2 (label 1). At 1, the Update
			// logic starts the refill.
			PlayerPrefs.SetInt("HintNumber",PlayerPrefs.GetInt("HintNumber")-1);
			HintText.text=(PlayerPrefs.GetInt("HintNumber")-1).ToString();

			// Using a hint on levels 1 to 20 stores a flag under "Achivmnt4DontUnlock".
			if (LevelSelection.Instance.Lno >= 1 && LevelSelection.Instance.Lno <= 20)
			{
				PlayerPrefs.SetInt("Achivmnt4DontUnlock",1);
			}
		}

	}

	/// <summary>
	/// Leaves play mode at once and disables the player controls one second later.
	/// </summary>
	IEnumerator HinMesDisplay()
	{
		InGame=false;
		yield return new WaitForSeconds(1);
		LevelSelection.Instance.Player.GetComponent<CircleController>().enabled=false;
		LevelSelection.Instance.Player.GetComponent<SwipeControls>().enabled=false;
	}

#endregion
	
#region World Select

	/// <summary>
	/// Clears CircleController.dntCollideOnGameStart, then reloads the current scene, which
	/// rebuilds all scene objects.
	/// </summary>
	public void RestartLevel()
	{
		CircleController.dntCollideOnGameStart =false;
		Application.LoadLevel(Application.loadedLevel);
	}

	/// <summary>
	/// Copies the stored stars for levels 1 to Level.Length-1 into a fresh array (index i for level
	/// i+1) and caches LevelNumber.
	/// </summary>
	public void StarsUpdate()
	{
		LevelUnlockNum=PlayerPrefs.GetInt("LevelNumber");
		LvlWiseStarCountArr=new int[(LevelSelection.Instance.Level.Length)-1];

	
		for(int i=0;i<(LevelSelection.Instance.Level.Length)-1;i++)
		{
		LvlWiseStarCountArr[i]=PlayerPrefs.GetInt("LvlWiseStarCount"+(i+1));
		}

	}

	/// <summary>
	/// Activates every world root first, because GameObject.Find, used by ShowLevelUnlock, only
	/// finds active objects. It deactivates them again afterwards and re-shows only the current
	/// world through LvlUnlockMethod.
	/// </summary>
	public void LevelUnlock()
	{
		for(int i=0;i<LevelUI1_30.Length;i++)
		{
			LevelUI1_30[i].SetActive(true);
		}

		for(int i=0;i<WorldCount.Length;i++)
		{
			// Star gate: when the counter sits exactly on a gate level, the stars of all levels up
			// to it are summed, and meeting StarCount[i] moves LevelNumber one past the gate.
			// Otherwise the shortfall goes to lvlSelStarCount and LvlUnConBool is set, so the
			// current world is shown again. StarsUpdate must have filled the array first.
			if(PlayerPrefs.GetInt("LevelNumber")==WorldCount[i])
			{
				int sum=0;
				for(int j=0;j<WorldCount[i];j++)
				{
					sum+=LvlWiseStarCountArr[j];
				}
				
				if(sum>=StarCount[i])
				{
					PlayerPrefs.SetInt("LevelNumber",PlayerPrefs.GetInt("LevelNumber")+1);
					DisplayText.text="Next Region Unlocked";
				}else
				{
					lvlSelStarCount=StarCount[i]-sum;
					ShowCanvas(false,true,false,false,false,false,false);
					LvlUnConBool=true;
				}
			}
		}
		
		// Refreshed after a possible LevelNumber increase, so ShowLevelUnlock uses the new value.
		StarsUpdate();
		
		// Once LvlCmpltNextDelay has set DrawLineLvl, this step no longer clears the lock
		// overlays.
		if(!DrawLineLvl)
		{
			ShowLevelUnlock();
		}
		
		
		for(int i=0;i<LevelUI1_30.Length;i++)
		{
			LevelUI1_30[i].SetActive(false);
		}
		
		LvlUnlockMethod();
	}


	/// <summary>
	/// Level 1 has no lock. For levels 2 up to the unlock counter, capped at the last level, hides
	/// the "LvlLockbg" and "Roots" children of the object named "L" plus the level number.
	/// </summary>
	public void ShowLevelUnlock()
	{

		for(int i=2;i<=LevelUnlockNum;i++)
		{
			if(i<=LevelSelection.Instance.Level.Length-1)
			{
				GameObject.Find("L"+i).transform.FindChild("LvlLockbg").gameObject.SetActive(false);
				GameObject.Find("L"+i).transform.FindChild("Roots").gameObject.SetActive(false);
			}
		}
	}

#region Display Levels starCount
	
	/// <summary>
	/// Counts the current world's levels whose stored stars are 0 and shows the matching message,
	/// singular for one; the ranges are 1–20, 21–50, 51–80, 81–110 and 111–140. Counting starts
	/// from the current lvlSelStarCount, and each branch resets it to 0. With 3 unstarred levels in
	/// world 1, the plural message shows 3.
	/// </summary>
	void LevelsStarDisplay()
	{
		if(MisNo==0)
		{
			for(int i=1;i<=20;i++)
			{
				if(PlayerPrefs.GetInt("LvlWiseStarCount"+i)==0)
				{
					lvlSelStarCount++;
				}
			}
			if(lvlSelStarCount==0)
			{
				DisplayText.text="c o n g r a t u l a t i o n s !!   a p e l l o   i s   u n l o c k e d";
			}else if(lvlSelStarCount==1)
			{
				DisplayText.text="n e e d  "+ lvlSelStarCount + "  m o r e   s t a r   t o   u n l o c k   a p e l l o";
				
			}else
			{
				DisplayText.text="n e e d  "+ lvlSelStarCount + "  m o r e   s t a r s   t o   u n l o c k   a p e l l o";
			}
			lvlSelStarCount=0;
		}
		
		
		
		if(MisNo==1)
		{
			for(int i=21;i<=50;i++)
			{
				if(PlayerPrefs.GetInt("LvlWiseStarCount"+i)==0)
				{
					lvlSelStarCount++;
				}
			}
			if(lvlSelStarCount==0)
			{
				DisplayText.text="c o n g r a t u l a t i o n s !!   o s t i u m   i s   u n l o c k e d";
			}else if(lvlSelStarCount==1)
			{
				DisplayText.text="n e e d  "+ lvlSelStarCount + "  m o r e   s t a r   t o   u n l o c k    O s t i u m";
				
			}else
			{
				DisplayText.text="n e e d  "+ lvlSelStarCount + "   m o r e   s t a r s   t o   u n l o c k    O s t i u m";
			}
			lvlSelStarCount=0;
		}
		
		
		
		if(MisNo==2)
		{
			for(int i=51;i<=80;i++)
			{
				if(PlayerPrefs.GetInt("LvlWiseStarCount"+i)==0)
				{
					lvlSelStarCount++;
				}
			}
			
			
			
			if(lvlSelStarCount==0)
			{
				DisplayText.text="c o n g r a t u l a t i o n s !!  m o r t e m   i s   u n l o c k e d";
			}else if(lvlSelStarCount==1)
			{
				DisplayText.text="n e e d  "+ lvlSelStarCount + "   m o r e   s t a r   t o   u n l o c k    m o r t e m";
				
			}else
			{
				DisplayText.text="n e e d  "+ lvlSelStarCount + "   m o r e   s t a r s   t o   u n l o c k    m o r t e m";
			}
			lvlSelStarCount=0;
		}
		
		
		
		if(MisNo==3)
		{
			for(int i=81;i<=110;i++)
			{
				if(PlayerPrefs.GetInt("LvlWiseStarCount"+i)==0)
				{
					lvlSelStarCount++;
				}
			}
			
			
			
			if(lvlSelStarCount==0)
			{
				DisplayText.text="c o n g r a t u l a t i o n s !!   i t i n e r    i s   u n l o c k e d";
			}else if(lvlSelStarCount==1)
			{
				DisplayText.text="n e e d  "+ lvlSelStarCount + "  m o r e   s t a r   t o   u n l o c k     i t i n e r";
				
			}else
			{
				DisplayText.text="n e e d  "+ lvlSelStarCount + "  m o r e   s t a r s   t o   u n l o c k     i t i n e r";
				
			}
			lvlSelStarCount=0;
		}
		
		
		
		if(MisNo==4)
		{
			for(int i=111;i<=140;i++)
			{
				if(PlayerPrefs.GetInt("LvlWiseStarCount"+i)==0)
				{
					lvlSelStarCount++;
				}
			}
			
			if(lvlSelStarCount==0)
			{
				DisplayText.text="c o n g r a t u l a t i o n s !!";
			}else if(lvlSelStarCount==1)
			{
				DisplayText.text="n e e d  "+ lvlSelStarCount + "  m o r e   s t a r   t o   u n l o c k     i t i n e r";
				
			}else
			{
				DisplayText.text="n e e d  "+ lvlSelStarCount + "  m o r e   s t a r s   t o   u n l o c k     i t i n e r";
			}
			
			
			lvlSelStarCount=0;
		}
	}

	/// <summary>
	/// Counts the levels with exactly one stored star in each world and writes the count over the
	/// world size; 12 such levels in the first world gives "12/20". WorldStarCount is reset after
	/// each world.
	/// </summary>
	void WorldStarDisplay()
	{
		for(int i=1;i<=20;i++)
		{
			if(PlayerPrefs.GetInt("LvlWiseStarCount"+i)==1)
			{
				WorldStarCount++;
			}
		}
		
		W_starText1.text=(WorldStarCount)+"/20";
		
		WorldStarCount=0;
		
		for(int i=21;i<=50;i++)
		{
			if(PlayerPrefs.GetInt("LvlWiseStarCount"+i)==1)
			{
				WorldStarCount++;
			}
		}
		
		W_starText2.text=(WorldStarCount)+"/30";
		
		WorldStarCount=0;
		
		
		for(int i=51;i<=80;i++)
		{
			if(PlayerPrefs.GetInt("LvlWiseStarCount"+i)==1)
			{
				WorldStarCount++;
			}
		}
		
		W_starText3.text=WorldStarCount+"/30";
		
		WorldStarCount=0;
		
		
		
		for(int i=81;i<=110;i++)
		{
			if(PlayerPrefs.GetInt("LvlWiseStarCount"+i)==1)
			{
				WorldStarCount++;
			}
		}
		
		W_starText4.text=WorldStarCount+"/30";
		
		WorldStarCount=0;
		
		
		for(int i=111;i<=140;i++)
		{
			if(PlayerPrefs.GetInt("LvlWiseStarCount"+i)==1)
			{
				WorldStarCount++;
			}
		}
		
		W_starText5.text=WorldStarCount+"/30";
		
		WorldStarCount=0;
	}
	
	#endregion
	
	/// <summary>
	/// Level objects must be active for GameObject.Find, so all world roots are on while the star
	/// sprites are set and off again afterwards. The gold loop colours Star1 up to the stored
	/// count. The black loop runs only when the count is 0, and then sets Star1 to the black
	/// sprite: 0 stars gives a black Star1, 1 star a gold one. The sprites are left untouched when
	/// LevelNumber exceeds Level.Length.
	/// </summary>
	public void SettingStars()
	{
		for(int i=0;i<LevelUI1_30.Length;i++)
		{
			
			LevelUI1_30[i].SetActive(true);
		}
		
		LevelUnlockNum=PlayerPrefs.GetInt("LevelNumber");
		
		if(LevelUnlockNum<=LevelSelection.Instance.Level.Length)
		{
			for (int i=0;i<(LevelSelection.Instance.Level.Length-1);i++)
			{
				for(int j =1;j>LvlWiseStarCountArr[i];j--)
				{
					GameObject.Find("L"+(i+1)).transform.FindChild("Star"+j).GetComponent<Image>().sprite=LvlSelBlackStar;
				}
				
				for(int j=0;j<LvlWiseStarCountArr[i];j++)
				{
					GameObject.Find("L"+(i+1)).transform.FindChild("Star"+(j+1)).GetComponent<Image>().sprite=LvlSelGoldStar;
				}
			}
		}
		
		for(int i=0;i<LevelUI1_30.Length;i++)
		{
			
			LevelUI1_30[i].SetActive(false);
		}
	}
	
	//Level Selection
	
	public void LvlSelection()
	{
		
		
		// Refreshes the world times, lock overlays and star totals before the world panel is
		// revealed, then plays the button animation; lvlSelDelay waits 0.65 seconds for it.
		TimeCountForWorld();
		UnlockWorlds();
		WorldStarDisplay();
		PlayParticle.Play();
		count = 1;
		
		Home.transform.GetChild(1).GetComponent<Animator>().SetTrigger("PlayBtnPress");
		StartCoroutine(lvlSelDelay());
	}
	
	IEnumerator lvlSelDelay()
	{
		yield return new WaitForSeconds(0.65f);
		ShowCanvas(false,false,false,false,false,false,false);
		WorldPanel.SetActive(true);
		SoundManager.SharedInstance.PlayClip("T n S new_World Chapter efx 01",FXVolume,false);
		
	}
	public void EnergyPanelMethod()
	{
		LevelSelection.Instance.LevelFailInBackBtn();
	}
	
	/// <summary>
	/// Goes from the hint view back into play: restarts the timer, marks InGame and re-enables both
	/// player controls.
	/// </summary>
	public void HintPanelMethod()
	{
		LevelSelection.Instance.Timerbool=true;
		InGame=true;
		SoundManager.SharedInstance.PlayClip("T n S Menu animation",FXVolume,false);
		LevelSelection.Instance.Player.GetComponent<CircleController>().enabled=true;
		LevelSelection.Instance.Player.GetComponent<SwipeControls>().enabled=true;
	}
	
	public void Pausing()
	{
		ShowCanvas(false,false,false,true,false,false,false);
	}
	
	public void GotoGamePlay()
	{
		ShowCanvas(false,false,true,false,false,false,false);
	}
	
	public void SideMissions()
	{
		for(int i=1;i<=3;i++)
		{
			if(PlayerPrefs.GetInt("Mission"+LevelSelection.Instance.Lno.ToString()+"_"+i)==1)
			{
				if(i==1)
				{
				}
				if(i==2)
				{
				}
				if(i==3)
				{
				}
			}
		}
	}
	
	/// <summary>
	/// Sums the stored best times ("PlayerTime" plus the level number) for each world and shows
	/// each total as hours:minutes:seconds:milliseconds. A world's label is hidden at zero scale
	/// until LevelNumber reaches its first level. For example, 75.5 seconds gives "00:01:15:500",
	/// because D2 pads to at least two digits. TimeSpan.Hours wraps after 24 hours.
	/// </summary>
	void TimeCountForWorld()
	{
		float worldTime=0;
		
		if(PlayerPrefs.GetInt("LevelNumber")>=1)
		{

			for(int i=1;i<21;i++)
			{
				worldTime+=PlayerPrefs.GetFloat("PlayerTime"+i);
				
				
			}
			World1time_text.transform.localScale=new Vector3(1,1,1);
			TimeSpan timeSpan = TimeSpan.FromSeconds(worldTime);
			
			World1time_text.text = string.Format("{0:D2}:{1:D2}:{2:D2}:{3:D2}",
			                                     timeSpan.Hours,
			                                     timeSpan.Minutes,
			                                     timeSpan.Seconds,
			                                     timeSpan.Milliseconds);
			// worldTime is cleared after each world, so the next world's total starts from zero.
			worldTime=0;

		}else
		{
			World1time_text.transform.localScale=new Vector3(0,0,0);
		
		}
		if(PlayerPrefs.GetInt("LevelNumber")>=21)
		{
			for(int i=21;i<51;i++)
			{
				worldTime+=PlayerPrefs.GetFloat("PlayerTime"+i);
				
				
			}
			World2time_text.transform.localScale=new Vector3(1,1,1);
			TimeSpan timeSpan = TimeSpan.FromSeconds(worldTime);
			
			World2time_text.text = string.Format("{0:D2}:{1:D2}:{2:D2}:{3:D2}",
			                                     timeSpan.Hours,
			                                     timeSpan.Minutes,
			                                     timeSpan.Seconds,
			                                     timeSpan.Milliseconds);
			worldTime=0;
		}
		else
		{
			World2time_text.transform.localScale=new Vector3(0,0,0);
			
		}

		if(PlayerPrefs.GetInt("LevelNumber")>=51)
		{
			for(int i=51;i<81;i++)
			{
				worldTime+=PlayerPrefs.GetFloat("PlayerTime"+i);
				
				
			}
			World3time_text.transform.localScale=new Vector3(1,1,1);
			TimeSpan timeSpan = TimeSpan.FromSeconds(worldTime);
			World3time_text.text = string.Format("{0:D2}:{1:D2}:{2:D2}:{3:D2}",
			                                     timeSpan.Hours,
			                                     timeSpan.Minutes,
			                                     timeSpan.Seconds,
			                                     timeSpan.Milliseconds);
			worldTime=0;
		}else
		{
			World3time_text.transform.localScale=new Vector3(0,0,0);
			
		}
		
		if(PlayerPrefs.GetInt("LevelNumber")>=81)
		{
			for(int i=81;i<111;i++)
			{
				worldTime+=PlayerPrefs.GetFloat("PlayerTime"+i);
				
				
			}
			World4time_text.transform.localScale=new Vector3(1,1,1);
			TimeSpan timeSpan = TimeSpan.FromSeconds(worldTime);
			World4time_text.text = string.Format("{0:D2}:{1:D2}:{2:D2}:{3:D2}",
			                                     timeSpan.Hours,
			                                     timeSpan.Minutes,
			                                     timeSpan.Seconds,
			                                     timeSpan.Milliseconds);
			worldTime=0;
		}else
		{
			World4time_text.transform.localScale=new Vector3(0,0,0);
			
		}
		
		if(PlayerPrefs.GetInt("LevelNumber")>=111)
		{
			for(int i=111;i<141;i++)
			{
				worldTime+=PlayerPrefs.GetFloat("PlayerTime"+i);
				
			}
			World5time_text.transform.localScale=new Vector3(1,1,1);
			TimeSpan timeSpan = TimeSpan.FromSeconds(worldTime);
			World5time_text.text = string.Format("{0:D2}:{1:D2}:{2:D2}:{3:D2}",
			                                     timeSpan.Hours,
			                                     timeSpan.Minutes,
			                                     timeSpan.Seconds,
			                                     timeSpan.Milliseconds);
			worldTime=0;
		}else
		{
			World5time_text.transform.localScale=new Vector3(0,0,0);
			
		}
	}
	
	#region Level Complete
	/// <summary>
	/// Saves the per-level bests and stars, then runs the achievements, refreshes the star array
	/// and calls StarChecking, in that order, so the star gate sees the stars just earned.
	/// </summary>
	public void LevelCompletePanel()
	{
		
		InGame=false;
		// A stored 0 means no best yet. Moves and time keep the lower value (stored 12 and new 9
		// saves 9); stars keep the higher.
		if ((LevelSelection.Instance.FixedMoves  < PlayerPrefs.GetInt("PlayerMoves" + LevelSelection.Instance.Lno)) ||
		    (PlayerPrefs.GetInt("PlayerMoves" + LevelSelection.Instance.Lno) ==0))
		{
			PlayerPrefs.SetInt("PlayerMoves" + LevelSelection.Instance.Lno, LevelSelection.Instance.FixedMoves);
		}
		if ((LevelSelection.Instance.TimeCount < PlayerPrefs.GetFloat("PlayerTime" + LevelSelection.Instance.Lno))
		    || (PlayerPrefs.GetFloat("PlayerTime" + LevelSelection.Instance.Lno) ==0))
		{
			PlayerPrefs.SetFloat("PlayerTime" + LevelSelection.Instance.Lno, LevelSelection.Instance.TimeCount);
		}
		
		// Called after saving, so the world panel times include this run.
		TimeCountForWorld();
		
		ShowCanvas(false,false,false,false,true,false,false);
		MissionImpossible.Instance.MissionsValueSetting();
		if (LevelSelection.Instance.GainedStarsCount > PlayerPrefs.GetInt("LvlWiseStarCount" + LevelSelection.Instance.Lno))
		{
			PlayerPrefs.SetInt("LvlWiseStarCount" + LevelSelection.Instance.Lno, LevelSelection.Instance.GainedStarsCount);
		}

		Achievemnts();
		StarsUpdate();
		StarChecking();
		ShowCanvas(false,false,true,false,true,false,false);
	}

	public void LevelFailPanel()
	{
		InGame=false;
		ShowCanvas(false,false,true,false,false,true,false);
	}

	/// <summary>
	/// Runs the chosen pause action after the panel's reverse animation. 1 resumes the timer and
	/// controls; 2 only hides the panel, since PauseRetry has already restarted the level; 3
	/// returns to the level select through Home_InplayCou; 4 does nothing.
	/// </summary>
	IEnumerator PauseCou(int num, float time)
	{
		yield return new WaitForSeconds(time);
		
		//Resume
		if(num==1)
		{
			PausePanel.SetActive(false);
			LevelSelection.Instance.Timerbool=true;
			LevelSelection.Instance.Player.GetComponent<CircleController>().enabled=true;
			LevelSelection.Instance.Player.GetComponent<SwipeControls>().enabled=true;
		}
		//Retry
		if(num==2)
		{
			PausePanel.SetActive(false);
		}
		//Home
		if(num==3)
		{
			PausePanel.SetActive(false);
			Home_InplayCou();
		}
		
		//Quit
		if(num==4)
		{
		}
	}

	//Pause Panel
	
	public void PauseHide()
	{
		InGame=true;
		PausePanel.transform.GetChild(1).GetComponent<Animator>().SetTrigger("PauseRevTrig");
		StartCoroutine(PauseCou(1,0.45f));
	}
	public void PauseRetry()
	{
		// Resets the timer label to "00:00" before the level restarts.
		LevelSelection.Instance.TimerText.text=string.Format("{0:D2}:{1:D2}", 0, 0);
		InGame=true;
		Retry_Inplay();
		PausePanel.transform.GetChild(1).GetComponent<Animator>().SetTrigger("PauseRevTrig");
		StartCoroutine(PauseCou(2,0.45f));
	}
	public void PauseToHome()
	{
		Instance.InpMisnBool=false;
		Instance.InGame=false;
		LevelsStarDisplay();
		InHome=true;
		PausePanel.transform.GetChild(1).GetComponent<Animator>().SetTrigger("PauseRevTrig");
		StartCoroutine(PauseCou(3,0.45f));
	}
	/// <summary>
	/// Freezes play: fills the pause panel with the level number and that level's Moves entry
	/// (Moves is indexed by level number), stops the timer and disables both player controls.
	/// </summary>
	public void PauseMethod()
	{
		InGame=false;
		P_levelNoText.text="Level - "+LevelSelection.Instance.Lno;
		P_MinMovesText.text=LevelSelection.Instance.Moves[LevelSelection.Instance.Lno].ToString();
		PausePanel.SetActive(true);
		LevelSelection.Instance.Timerbool=false;
		LevelSelection.Instance.Player.GetComponent<CircleController>().enabled=false;
		LevelSelection.Instance.Player.GetComponent<SwipeControls>().enabled=false;
	}


	#endregion
	#region Level Fail Panel
//		Retry
	
	public void LvlFailRetry()
	{
		SoundManager.SharedInstance.PlayClip("T n S level click",FXVolume,false);
		InpMisnBool=true;
		
		RetryPanel.transform.GetChild(0).GetComponent<Animator>().SetTrigger("FailRevTrig");
		
		StartCoroutine(LvlFailCou(1,0.2f));
		
		SA_Singleton<AndroidGoogleAnalytics>.instance.SendEvent("Replayability","GameOver_Retry button Clicked", "Replayed level "+LevelSelection.Instance.Lno);

	}
	
	/// <summary>
	/// Action 1, after the fail panel's animation: hides the failed level, clears the borders and
	/// starts the same level again through GotoLevel.
	/// </summary>
	IEnumerator LvlFailCou(int num, float time)
	{
		yield return new WaitForSeconds(time);
		
		if(num==1)
		{
			int LvlNum=LevelSelection.Instance.Lno;
			LevelSelection.Instance.Level[LvlNum].SetActive(false);
			BordersHide();	
			LevelSelection.Instance.GotoLevel(LvlNum);
			
		}

	}
	
	/// <summary>
	/// Restarts the current level in place. The level object is switched off around
	/// AfterPressingRetry and on again before GotoLevel, and the player is reactivated. Also used
	/// by HintActivate and PauseRetry.
	/// </summary>
	public void Retry_Inplay()
	{
		InpMisnBool=true;
		
		int LvlNum=LevelSelection.Instance.Lno;
		LevelSelection.Instance.Level[LvlNum].SetActive(false);
		LevelSelection.Instance.AfterPressingRetry();
		LevelSelection.Instance.Level[LvlNum].SetActive(true);

		LevelSelection.Instance.GotoLevel(LvlNum);
		LevelSelection.Instance.Player.SetActive(true);

	}
	
	/// <summary>
	/// Hides the shared border objects of all level groups, then calls AfterPressingRetry. Each
	/// path shown here that leaves or replays a level calls it, so the next level starts with no
	/// borders.
	/// </summary>
	public void BordersHide()
	{
		LevelSelection.Instance.Level1_1.SetActive(false);
		LevelSelection.Instance.Level1_3.SetActive(false);
		LevelSelection.Instance.Level4_8.SetActive(false);
		LevelSelection.Instance.Level9_16.SetActive(false);
		LevelSelection.Instance.Level17_25.SetActive(false);
		LevelSelection.Instance.Level26_30.SetActive(false);

		LevelSelection.Instance.Level32_38.SetActive(false);
		LevelSelection.Instance.Level39_49.SetActive(false);

		LevelSelection.Instance.AfterPressingRetry();
	}
	
	/// <summary>
	/// Pause-to-home path: removes the level and the player, then rebuilds the level select for the
	/// current world.
	/// </summary>
	public void Home_InplayCou()
	{
		BordersHide();	
		LevelSelection.Instance.Level[LevelSelection.Instance.Lno].SetActive(false);
		LevelSelection.Instance.Player.SetActive(false);
		ShowCanvas(false,true,false,false,false,false,false);
		LevelUnlock();
		SettingStars();
		LevelUI1_30[MisNo].SetActive(true);
		LevelSelection.Instance.DelayCheck=false;
	}

	/// <summary>
	/// Decides whether finishing level Lno opens the next level. If Lno is a gate in WorldCount,
	/// the summed stars must reach StarCount[i]: with StarCount[i] 18 and 15 stars, the counter is
	/// set to Lno, Next is false and the text asks for 3 more. Any other level raises LevelNumber
	/// to Lno+1 when Lno is the furthest level reached, submits scores, and sets Next. StarsUpdate
	/// must run first.
	/// </summary>
	public void StarChecking()
	{

		for(int i=0;i<WorldCount.Length;i++)
		{
			if(LevelSelection.Instance.Lno==WorldCount[i])
			{
				int sum=0;
				for(int j=0;j<WorldCount[i];j++)
				{
					sum+=LvlWiseStarCountArr[j];
				}
				
				if(sum>=StarCount[i])
				{
					// On a pass, the counter is only raised, not lowered, when an earlier gate is
					// replayed.
					if(LevelSelection.Instance.Lno>=PlayerPrefs.GetInt("LevelNumber"))
					{
						PlayerPrefs.SetInt("LevelNumber",LevelSelection.Instance.Lno+1);
					}
					
					CalculateScore();
					DisplayText.text="Next Region Unlocked";
					Next=true;
					break;
				}else
				{
					PlayerPrefs.SetInt("LevelNumber",LevelSelection.Instance.Lno);
					DisplayText.text="Get More "+(StarCount[i]-sum).ToString() + " Stars To Unlock Next Region";
					Next=false;
					break;
				}
			}
			
			else 
				if(i==WorldCount.Length-1)
			{
				if(LevelSelection.Instance.Lno>=PlayerPrefs.GetInt("LevelNumber"))
				{
					PlayerPrefs.SetInt("LevelNumber",LevelSelection.Instance.Lno+1);
					CalculateScore();
				}
				Next=true;
			}
		}
	}
	
	//Lvl Complete
	public void LvlCompleteRetry()
	{
		// Replays the finished level after the complete panel's exit animation (0.15 seconds) and
		// logs the replay.
		InpMisnBool=true;
		SoundManager.SharedInstance.PlayClip("T n S level click",FXVolume,false);
		LvlCompletedPanel.transform.GetChild(2).GetComponent<Animator>().SetTrigger("LevelCompTrig");
		StartCoroutine(RetryCou());
		
		SA_Singleton<AndroidGoogleAnalytics>.instance.SendEvent("Replayability","Game won _Retry button Clicked", "Replayed level "+LevelSelection.Instance.Lno);
	}
	
	IEnumerator RetryCou()
	{
		yield return new WaitForSeconds(0.15f);
		BordersHide();
		LevelSelection.Instance.GotoLevel(LevelSelection.Instance.Lno);
		
	}
	
	/// <summary>
	/// Three outcomes. The last level (Lno equal to Level.Length-1) shows the game end panel. A
	/// passed gate or an ordinary level (Next) animates out and rebuilds through LvlCmplNextCou. A
	/// blocked gate shows the level select, or the world panel when Lno is 20, 50, 80 or 110.
	/// </summary>
	public void LvlCompleteNext()
	{
		
		BordersHide();
		LevelSelection.Instance.Level[LevelSelection.Instance.Lno].SetActive(false);
		
		if(LevelSelection.Instance.Lno==LevelSelection.Instance.Level.Length-1)
		{
			HUD.Instance.GameEndPanel();
		}
		
		else
			if(Next)
		{
			LvlCompletedPanel.transform.GetChild(2).GetComponent<Animator>().SetTrigger("LevelCompTrig");
			
			StartCoroutine(LvlCmplNextCou());

			CalculateScore();
			
			HUD.Instance.InpMisnBool=false;
			HUD.Instance.InGame=false;
			
			LevelsStarDisplay();
		}
		
		else
		{
			
			count = 1;
			LevelUnlock();
			SettingStars();
			LvlUnConBool=true;
			LvlUnlockMethod();
			
			
			int LvlNum= LevelSelection.Instance.Lno;
			LevelsStarDisplay();
			if(LvlNum!=20 && LvlNum!=50 && LvlNum!=80 && LvlNum!=110)
			{
				ShowCanvas(false,true,false,false,false,false,false);
				
			}
			else
			{
				UnlockWorlds();
				WorldStarDisplay();
				ShowCanvas(false,false,false,false,false,false,false);
				WorldPanel.SetActive(true);
			}
			
		}
		
		
		
	}
	
	/// <summary>
	/// Activates the level select with its Canvas component off, so the objects are active for the
	/// Find calls but not drawn during the refresh. After a world's last level, MisNo moves on to
	/// the next world. The level select is then hidden, and after one second LvlCmpltNextDelay
	/// shows the right screen.
	/// </summary>
	IEnumerator LvlCmplNextCou()
	{
		ShowCanvas(false,true,true,false,true,false,false);
		LevelSelctn.GetComponent<Canvas>().enabled=false;
		
		
		//Level unlock
		LevelUnlock();
		SettingStars();
		
		
		int LevelNum= LevelSelection.Instance.Lno;
		if(LevelNum==20 || LevelNum==50 || LevelNum==80 || LevelNum==110)
		{
			MisNo++;
			LevelUI1_30[MisNo].SetActive(true);
		}
		else
		{
			LevelUI1_30[MisNo].SetActive(true);
		}
		LevelsStarDisplay();
		LevelSelctn.GetComponent<Canvas>().enabled=true;
		LevelSelctn.SetActive(false);
		
		
		yield return new WaitForSeconds(1);
		LvlCmpltNextDelay();
	}
	
	/// <summary>
	/// Shows the level select after an ordinary level, or the world panel after level 20, 50, 80 or
	/// 110. It then sets DrawLineLvl, which stops LevelUnlock from clearing lock overlays on later
	/// refreshes.
	/// </summary>
	public void LvlCmpltNextDelay()
	{
		int LvlNum= LevelSelection.Instance.Lno;
		if(LvlNum!=20 && LvlNum!=50 && LvlNum!=80 && LvlNum!=110)
		{

			ShowCanvas(false,true,false,false,false,false,false);

		}else
		{
			UnlockWorlds();
			WorldStarDisplay();
			ShowCanvas(false,false,false,false,false,false,false);
			WorldPanel.SetActive(true);
		}
		
		DrawLineLvl=true;
		LvlComplete=true;
	}
	
	//World Panel
	
	public void LvlSelToHome()
	{
		UnlockWorlds();
		WorldStarDisplay();
		ShowCanvas(false,false,false,false,false,false,false);
		WorldPanel.SetActive(true);
		
		SoundManager.SharedInstance.PlayClip("T n S new_World Chapter efx 01",FXVolume,false);
	}
	
	/// <summary>
	/// Returns the world-select particle effect to its idle settings (sprite visible, small start
	/// speeds, looping) and hides it, also clearing WorldSelectBool and setting ReffWorldSlct back
	/// to 10.
	/// </summary>
	public void WorldSelectPartcleReset()
	{
		WorldSelectBool=false;
		ReffWorldSlct=10;

		WorldSelectPartcle.GetComponent<SpriteRenderer>().enabled=true;
		WorldSelectPartcle.transform.GetChild(0).GetComponent<ParticleSystem>().startSpeed=0.1f;
		WorldSelectPartcle.transform.GetChild(1).GetComponent<ParticleSystem>().startSpeed=-0.1f;
		WorldSelectPartcle.transform.GetChild(2).GetComponent<ParticleSystem>().startSpeed=-0.1f;
		WorldSelectPartcle.transform.GetChild(0).GetComponent<ParticleSystem>().loop =true;
		WorldSelectPartcle.transform.GetChild(1).GetComponent<ParticleSystem>().loop =true;
		WorldSelectPartcle.transform.GetChild(2).GetComponent<ParticleSystem>().loop =true;
		
		
		WorldSelectPartcle.SetActive(false);
	}
	//Home
	public void WorldToHome()
	{
		ShowCanvas(true,false,false,false,false,false,false);
		WorldPanel.SetActive(false);
	}
	//Option Panel
	public void GotoHome()
	{
		// Both option paths wait 0.3 seconds before switching panels.
		StartCoroutine(OptionsDelayRev());
	}
	
	IEnumerator OptionsDelayRev()
	{
		yield return new WaitForSeconds(0.3f);
		
		ShowCanvas(true,false,false,false,false,false,false);
		LevelSelection.Instance.DelayCheck=false;
		OptionPanel.SetActive(false);
		InHome=true;
	}
	
	IEnumerator OptionsDelay()
	{
		yield return new WaitForSeconds(0.3f);
		OptionPanel.SetActive(true);
		ShowCanvas(true,false,false,false,false,false,false);
		
	}
	
	public void OptionSelectPanel()
	{

		StartCoroutine( OptionsDelay());
	}
	
	/// <summary>
	/// Leaves the complete panel after its exit animation; GotoHomeCou1 waits one second, then
	/// clears the level and rebuilds the current world's level select.
	/// </summary>
	public void GotoHome_LvlCmplt()
	{
		LevelsStarDisplay();
		InHome=true;
		LvlCompletedPanel.transform.GetChild(2).GetComponent<Animator>().SetTrigger("LevelCompTrig");
		StartCoroutine(GotoHomeCou1());
	}
	IEnumerator GotoHomeCou1()
	{
		yield return new WaitForSeconds(1);
		BordersHide();
		LevelSelection.Instance.DelayCheck=false;
		LevelSelection.Instance.Level[LevelSelection.Instance.Lno].SetActive(false);
		ShowCanvas(false,true,false,false,false,false,false);
		GameEnd.SetActive(false);
		LevelUnlock();
		SettingStars();	
		LevelUI1_30[MisNo].SetActive(true);
		
		
	}
	/// <summary>
	/// The same return from the fail panel, done at once with no animation wait.
	/// </summary>
	public void GotoHome_LvlFail()
	{
		LevelsStarDisplay();
		InHome=true;
		
		BordersHide();
		LevelSelection.Instance.DelayCheck=false;
		LevelSelection.Instance.Level[LevelSelection.Instance.Lno].SetActive(false);
		ShowCanvas(false,true,false,false,false,false,false);
		LevelUnlock();
		SettingStars();	
		LevelUI1_30[MisNo].SetActive(true);
		
		
		
		Instance.InpMisnBool=false;
		Instance.InGame=false;
	}
	
	/// <summary>
	/// Shown after the final level in place of the level select.
	/// </summary>
	public void GameEndPanel()
	{
		GameEnd.SetActive(true);
		LvlCompletedPanel.SetActive(false);
		GamePlayPanel.SetActive(false);
	}

#endregion
#endregion


#region scene management
	//Canvas Management
	public void ShowCanvas(bool HomeVar, bool LvlSelectn, bool GamePlay, bool Pause,bool LevelComplete,bool LevelFail, bool Tutorial)
	{
		// Each flag sets one panel's active state, so one call fixes which of these six panels are
		// showing.
		Home.SetActive(HomeVar);
		LevelSelctn.SetActive(LvlSelectn);
		GamePlayPanel.SetActive(GamePlay);
		PausePanel.SetActive(Pause);
		LvlCompletedPanel.SetActive(LevelComplete);
		RetryPanel.SetActive(LevelFail);

	}
	
	//Animation calling method
	public void OnLevelEndAnimEnd()
	{
		print("Level End animation ended");
	}

	#endregion

#region Achivements


	/// <summary>
	/// Called from LevelCompletePanel. Some checks run on every completion and others only inside a
	/// level range; the range-wide ones receive count1, the number of hints used.
	/// </summary>
	void Achievemnts()
	{
		Achievements.instance.Chronos();

		if (LevelSelection.Instance.Lno >= 1 && LevelSelection.Instance.Lno <= 10)
		{
			Achievements.instance.Swift();
		}

		if (LevelSelection.Instance.Lno >= 1 && LevelSelection.Instance.Lno <= 20)
		{
			Achievements.instance.Master(count1);
		}

		if (LevelSelection.Instance.Lno >= 21 && LevelSelection.Instance.Lno <= 25)
		{
			Achievements.instance.ActOfEndurance();
		}

		if (LevelSelection.Instance.Lno >= 21 && LevelSelection.Instance.Lno <= 30)
		{
			Achievements.instance.PrimalInstinct();
		}

		if (LevelSelection.Instance.Lno >= 21 && LevelSelection.Instance.Lno <= 50)
		{
			Achievements.instance.Ace(count1);
		}
		
		if (LevelSelection.Instance.Lno >= 51 && LevelSelection.Instance.Lno <= 55)
		{
			Achievements.instance.BraveHeart();
		}
		
		if (LevelSelection.Instance.Lno >= 51 && LevelSelection.Instance.Lno <= 60)
		{
			Achievements.instance.GodOfLight();
		}
		
		if (LevelSelection.Instance.Lno >= 51 && LevelSelection.Instance.Lno <= 80)
		{
			Achievements.instance.Unreal(count1);
		}
		
		if (LevelSelection.Instance.Lno >= 81 && LevelSelection.Instance.Lno <= 90)
		{
			Achievements.instance.Invincible();
		}
		
		if (LevelSelection.Instance.Lno >= 81 && LevelSelection.Instance.Lno <= 90)
		{
			Achievements.instance.Majestic();
		}
		
		if (LevelSelection.Instance.Lno >= 81 && LevelSelection.Instance.Lno <= 110)
		{
			Achievements.instance.Bewitched(count1);
		}
		
		if (LevelSelection.Instance.Lno >= 111 && LevelSelection.Instance.Lno <= 120)
		{
			Achievements.instance.PhoenixRising();
		}
		
		if (LevelSelection.Instance.Lno >= 111 && LevelSelection.Instance.Lno <= 120)
		{
			Achievements.instance.TimeBender();
		}
		
		if (LevelSelection.Instance.Lno >= 111 && LevelSelection.Instance.Lno <= 140)
		{
			Achievements.instance.Legendary(count1);
		}
		Achievements.instance.SpellBound();
		Achievements.instance.StarCollector();
		
	}
	
	
#region leatherboard
	
	/// <summary>
	/// For each world whose last level LevelNumber has reached (20, 50, 80, 110, 140), asks
	/// WorldScore for that world's level range and submits the result to the matching leaderboard
	/// when it is non-zero. The score field keeps the last value computed.
	/// </summary>
	void CalculateScore()
	{
		if(PlayerPrefs.GetInt("LevelNumber")>=20)
		{
			score=WorldScore.instance.CalWorldTime(1,20);
			
			if(score!=0)
			{
				GooglePlay.instance.SubmitScoreToLeaderboard(Leaderboard.Opacus, score);
			}
		}
		if(PlayerPrefs.GetInt("LevelNumber")>=50)
		{
			score=WorldScore.instance.CalWorldTime(21,50);
			
			if(score!=0)
			{
				GooglePlay.instance.SubmitScoreToLeaderboard(Leaderboard.Apello, score);
			}
		}
		if(PlayerPrefs.GetInt("LevelNumber")>=80)
		{
			score=WorldScore.instance.CalWorldTime(51,80);
			
			if(score!=0)
			{
				GooglePlay.instance.SubmitScoreToLeaderboard(Leaderboard.Ostium, score);
			}
		}
		if(PlayerPrefs.GetInt("LevelNumber")>=110)
		{
			score=WorldScore.instance.CalWorldTime(81,110);
			
			if(score!=0)
			{
				GooglePlay.instance.SubmitScoreToLeaderboard(Leaderboard.Mortem, score);
			}
		}
		
		if(PlayerPrefs.GetInt("LevelNumber")>=140)
		{
			score=WorldScore.instance.CalWorldTime(111,140);
			
			if(score!=0)
			{
				GooglePlay.instance.SubmitScoreToLeaderboard(Leaderboard.Itiner, score);
			}
		}


		Debug.Log ("Score : " + score);
	}
#endregion

	#endregion

	#region Face_book_Twitter
	
	/// <summary>
	/// Only logs the share press as an analytics event.
	/// </summary>
	public void FacebookShare()
	{
		SA_Singleton<AndroidGoogleAnalytics>.instance.SendEvent("Social Promotion","Facebook share Button Clicked", "Facebook share");
		
	}

#endregion Facebook_Twitter

	/// <summary>
	/// Time captured in Start.
	/// </summary>
	public DateTime dt;
	/// <summary>
	/// Last world score computed by CalculateScore.
	/// </summary>
	public float score;
	
}
