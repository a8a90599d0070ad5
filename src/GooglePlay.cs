/*
 * Connects the game to Google Play Games services. It unlocks and increments achievements, submits
 * leaderboard scores, opens the native achievement, leaderboard and saved-game screens, and syncs
 * progress with cloud snapshots. Progress lives in PlayerPrefs: GenerateJsonGameProgress copies it
 * into the GameProgress lists and a JSON string, and GetAndSetGameProgressFromCloud writes a
 * downloaded JSON back into the same keys. Start must run first, because it sets the static
 * instance, builds the JSON and subscribes handlers to the plugin's static events, which OnDestroy
 * removes. After a player connects, the first available snapshot is loaded into PlayerPrefs; a
 * save uploads a screenshot and the current JSON as a new snapshot.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using System.Collections;
using System.Collections.Generic;

using System;
using System.Xml.Serialization;
using System.IO;

public class GooglePlay : MonoBehaviour
{
	/// <summary>
	/// Pending requests, set when the achievement or leaderboard screen is asked for while
	/// disconnected. ActionConnectionResultReceived clears each one after a successful connection
	/// has shown its screen.
	/// </summary>
	private bool callAchivmntUI = false;
	private bool callLeaderboardUI = false;
	/// <summary>
	/// Static, so every instance shares the connection state; Start sets it from the plugin's state
	/// and each connection result updates it.
	/// </summary>
	static bool Playerconnected;
	/// <summary>
	/// Set in Start, so it is null until the first Start has run, and a later instance replaces it.
	/// </summary>
	public static GooglePlay instance;
	/// <summary>
	/// Asset that maps each enum name to a service ID; the achievement and leaderboard submit
	/// methods search it.
	/// </summary>
	public GooglePlayInfo googlePlayInfo;

 	[HideInInspector]
	public GameProgress gameProgress;

	private string achievementName;
	private string leaderBoardName;

	/// <summary>
	/// Last JSON built by GenerateJsonGameProgress; MakeScreenshotAndSaveGameData rebuilds it just
	/// before uploading, so the snapshot holds current PlayerPrefs.
	/// </summary>
	private string json;
	/// <summary>
	/// Last progress parsed from a cloud snapshot, kept after its values have been copied into
	/// PlayerPrefs.
	/// </summary>
	[HideInInspector]
	public GameProgress cloudGameProgress;

	string rateText = "If you enjoy playing BadLight, please take a moment to rate it.";
	string rateUrl = "https://play.google.com/store/apps/details?id=com.dorrotec.badlight";


	/// <summary>
	/// The connection-result handler is subscribed before Connect is called, so the result of that
	/// attempt reaches ActionConnectionResultReceived. If the plugin already reports a connection,
	/// no attempt is made and the flag is set directly.
	/// </summary>
	void Start()
	{
		instance = this;
		GenerateJsonGameProgress();
		SA_Singleton<GoogleCloudMessageService>.Instance.Init();
		//connect to Play service
		GooglePlayConnection.ActionConnectionResultReceived += ActionConnectionResultReceived;
		if(GooglePlayConnection.State == GPConnectionState.STATE_CONNECTED){
			Playerconnected = true;
		}
		else{
			SA_Singleton<GooglePlayConnection>.Instance.Connect();
		}
		GooglePlayManager.ActionScoreSubmited += OnScoreSubmited;
		//Register to Player's connection state changes.
		GooglePlayConnection.ActionPlayerConnected += OnPlayerConnected;
		GooglePlayConnection.ActionPlayerDisconnected += OnPlayerDisconnected;
		
		GooglePlayConnection.ActionConnectionResultReceived += OnConnectionResult;
		
		//Register to saved games events
		GooglePlaySavedGamesManager.ActionNewGameSaveRequest += ActionNewGameSaveRequest;
		GooglePlaySavedGamesManager.ActionGameSaveLoaded += ActionGameSaveLoaded;
		GooglePlaySavedGamesManager.ActionConflict += ActionConflict;
	}

	/// <summary>
	/// Finds the service ID whose name equals the enum's ToString text, then unlocks it. The loop
	/// does not stop at a match, so with duplicate names the last entry wins.
	/// </summary>
	public void SubmitAchievement(Achievement achievement){
		for(int i = 0; i < googlePlayInfo.achievements.Count; i++)
		{
			if(achievement.ToString() == googlePlayInfo.achievements[i].name)
			{
				achievementName = googlePlayInfo.achievements[i].achievementName;	
			}
		}
		SA_Singleton<GooglePlayManager>.Instance.UnlockAchievement(achievementName);
	}

	/// <summary>
	/// When disconnected, the request is deferred: the flag is raised and a connection is started,
	/// and ActionConnectionResultReceived opens the screen on success. The analytics event is sent
	/// in both cases.
	/// </summary>
	public void ShowAchievements()
	{
		if(Playerconnected)
		{
			SA_Singleton<GooglePlayManager>.Instance.ShowAchievementsUI();
		}
		else{
			callAchivmntUI = true;
			SA_Singleton<GooglePlayConnection>.instance.connect();
		}

		SA_Singleton<AndroidGoogleAnalytics>.instance.SendEvent("Monetization", "Achievement button Clicked", "click on Achievement button in Menu page ");

		
	}

	/// <summary>
	/// Uses the same lookup as SubmitAchievement over the incremental list, then advances the
	/// achievement by one step per call.
	/// </summary>
	public void SubmitIncrementAchievement(IncrAchievement achievement){

		for (int i = 0; i < googlePlayInfo.incrementAchievement.Count; i++)
		{
			if (achievement.ToString() == googlePlayInfo.incrementAchievement[i].name)
			{
				achievementName = googlePlayInfo.incrementAchievement[i].achievementName;	
			}
		}

		Debug.Log(achievementName+" Incremental");

		SA_Singleton<GooglePlayManager>.Instance.IncrementAchievement(achievementName, 1);
	}

	public void ResetAchievements()
	{
		SA_Singleton<GooglePlayManager>.Instance.ResetAllAchievements();
	}

	/// <summary>
	/// After the same name lookup, the float score is cast to long, which truncates toward zero:
	/// 1234.9 becomes 1234.
	/// </summary>
	public void SubmitScoreToLeaderboard(Leaderboard leaderBoard, float score)
	{
		for(int i = 0; i < googlePlayInfo.leaderBoard.Count; i++)
		{
			if(leaderBoard.ToString() == googlePlayInfo.leaderBoard[i].name)
			{
				leaderBoardName = googlePlayInfo.leaderBoard[i].leaderBoardName;	
			}
		}


		SA_Singleton<GooglePlayManager>.Instance.SubmitScore(leaderBoardName, (long)score);
	}

	/// <summary>
	/// Sends a fixed 3000 to the Apello board through the normal lookup.
	/// </summary>
	public void submitscoreToLB()
	{

		SubmitScoreToLeaderboard(Leaderboard.Apello, 3000);  //here old score is replaced
	}



	/// <summary>
	/// Works like ShowAchievements, using the leaderboard flag.
	/// </summary>
	public void ShowLeaderBoard()
	{
		if(Playerconnected)
		{
			SA_Singleton<GooglePlayManager>.Instance.ShowLeaderBoardsUI();
		}
		else{
			callLeaderboardUI = true;
			SA_Singleton<GooglePlayConnection>.instance.connect();
		}

		SA_Singleton<AndroidGoogleAnalytics>.instance.SendEvent("Monetization", "Checking Position in Leaderboard", "Leader board Button in menu page");
	}

	/// <summary>
	/// Runs as a coroutine because the screenshot has to wait for the end of the frame.
	/// </summary>
	public void SaveGameProgressToCloud()
	{
		StartCoroutine(MakeScreenshotAndSaveGameData());	
	}

	public void ShowSavedGamesUI()
	{
		// Caps the saved-game picker at five entries.
		int maxNumberOfSavedGamesToShow = 5;
		SA_Singleton<GooglePlaySavedGamesManager>.instance.ShowSavedGamesUI("Bad Light Cloud Data", maxNumberOfSavedGamesToShow, true, true);
	}

	/// <summary>
	/// Subscribes on every call; ActionAvailableGameSavesLoaded removes itself when it runs.
	/// </summary>
	public void LoadSavedGames()
	{
		GooglePlaySavedGamesManager.ActionAvailableGameSavesLoaded += ActionAvailableGameSavesLoaded;
		SA_Singleton<GooglePlaySavedGamesManager>.instance.LoadAvailableSavedGames();	
	}

	/// <summary>
	/// Rebuilds gameProgress from PlayerPrefs and serializes it. Every list is cleared first, so
	/// repeated calls do not append to earlier contents.
	/// </summary>
	public void GenerateJsonGameProgress()
	{
		json = null;
		foreach (List<int> list in new List<int>[] { gameProgress.levelsStar, gameProgress.starCollector, gameProgress.chronos, gameProgress.spellBound, gameProgress.master, gameProgress.actOfEndurance,
			gameProgress.primalInstinct, gameProgress.ace, gameProgress.braveHeart, gameProgress.godOfLight, gameProgress.unreal, gameProgress.invincible, gameProgress.majestic,
			gameProgress.bewitched, gameProgress.phoenixRising, gameProgress.timeBender, gameProgress.legendary })
			list.Clear();
		// levelsPlayed sets how many per-level entries are read and which level bands below are
		// included.
		gameProgress.levelsPlayed = PlayerPrefs.GetInt( "LevelNumber" );
		
		// Keys are one-based, so entry i holds level i + 1: index 0 reads LvlWiseStarCount1.
		for(int i = 0; i < gameProgress.levelsPlayed; i++)
		{
		    gameProgress.levelsStar.Add(PlayerPrefs.GetInt( "LvlWiseStarCount" + ( i + 1 )));
			gameProgress.starCollector.Add(PlayerPrefs.GetInt("StarCollector_"+(i + 1)));
			gameProgress.chronos.Add(PlayerPrefs.GetInt("Chronos_"+(i + 1)));
			gameProgress.spellBound.Add(PlayerPrefs.GetInt("SpellBound_"+(i + 1)));			
		}



		#region Master Achievement Sum
			
		// Master always gets 20 entries, for levels 1 to 20, whatever levelsPlayed is;
		// PlayerPrefs.GetInt returns 0 for keys never set.
		for(int i = 1; i <= 20; i++)
		{
			gameProgress.master.Add(PlayerPrefs.GetInt("Master_"+i));
		}
		#endregion

			#region AchievementsFor20-50 Levels	
		// A band is read in full once levelsPlayed passes its start. With levelsPlayed 30,
		// actOfEndurance gets 5 entries (21 to 25), primalInstinct 10, and ace 30 (21 to 50, with
		// unplayed levels read as 0). Every later list stays empty.
		if(gameProgress.levelsPlayed > 20)
		{
			for(int i = 21; i <= 25; i++)
			{
				gameProgress.actOfEndurance.Add(PlayerPrefs.GetInt("ActOfEndurance_"+i));
			}

			for(int i = 21; i <= 30; i++)
			{
				gameProgress.primalInstinct.Add(PlayerPrefs.GetInt("PrimalInstinct_"+i));
			}

			for(int i = 21; i <= 50; i++)
			{
				gameProgress.ace.Add(PlayerPrefs.GetInt("Ace_"+ i));
			}
		}
		#endregion

			#region  Achievements for 50-80 Levels
		if(gameProgress.levelsPlayed > 50)
		{
			for(int i = 51; i <= 55; i++)
			{
				gameProgress.braveHeart.Add(PlayerPrefs.GetInt("BraveHeart_"+i));
			}

			for(int i = 51; i <= 60; i++)
			{
				gameProgress.godOfLight.Add(PlayerPrefs.GetInt("GodOfLight_"+i));
			}

			for(int i = 51; i <= 80; i++)
			{
				gameProgress.unreal.Add(PlayerPrefs.GetInt("Unreal_"+i));
			}
		}

		#endregion
		
			#region  Achievements for 80-110 Levels
		if(gameProgress.levelsPlayed > 80)
		{
			
			for(int i = 81; i <= 90; i++)
			{
				gameProgress.invincible.Add(PlayerPrefs.GetInt("Invincible_"+i));
			}

			for(int i = 81; i <= 100; i++)
			{
				gameProgress.majestic.Add(PlayerPrefs.GetInt("Majestic_"+i));
			}

			for(int i = 81; i <= 110; i++)
			{
				gameProgress.bewitched.Add(PlayerPrefs.GetInt("Bewitched_"+i));
			}
		}
		#endregion

			#region  Achievements for 110-140 Levels
		if(gameProgress.levelsPlayed > 110)
		{
			for(int i = 111; i <= 120; i++)
			{
				gameProgress.phoenixRising.Add(PlayerPrefs.GetInt("PhoenixRising_"+i));
			}

			for(int i = 111; i <= 120; i++)
			{
				gameProgress.timeBender.Add(PlayerPrefs.GetInt("TimeBender_"+i));	
			}

			for(int i = 111; i <=140; i++)
			{
				gameProgress.legendary.Add(PlayerPrefs.GetInt("Legendary_"+i));
			}
		}

		#endregion
		// JsonUtility writes the public serializable fields of gameProgress, lists included.
		json = JsonUtility.ToJson( gameProgress);
		Debug.Log(json);
	}

	/// <summary>
	/// Reverses GenerateJsonGameProgress: parses the JSON and writes each list back to the same
	/// keys. Each list needs at least as many entries as GenerateJsonGameProgress produces for that
	/// levelsPlayed; otherwise indexing throws and the remaining keys stay unwritten.
	/// </summary>
	public void GetAndSetGameProgressFromCloud(string cloudJson)
	{
		cloudGameProgress = JsonUtility.FromJson<GameProgress>(cloudJson);
		PlayerPrefs.SetInt( "LevelNumber", cloudGameProgress.levelsPlayed);

		for (int i = 0; i < cloudGameProgress.levelsPlayed; i++) 
		{	
			PlayerPrefs.SetInt( "LvlWiseStarCount" + ( i + 1 ), cloudGameProgress.levelsStar[ i ] );
			PlayerPrefs.SetInt("StarCollector_"+(i + 1), cloudGameProgress.starCollector[i]);
			PlayerPrefs.SetInt("Chronos_"+(i + 1), cloudGameProgress.chronos[i]);
			PlayerPrefs.SetInt("SpellBound_"+(i + 1), cloudGameProgress.spellBound[i]);
				
		}

		#region Master Achievement Sum
			
		// The list index is the key number minus the band's first level: Master_1 takes master[0].
		for(int i = 1; i <= 20; i++)
		{
			PlayerPrefs.SetInt("Master_"+i, cloudGameProgress.master[i-1]);
		}
		#endregion

		#region AchievementsFor20-50 Levels
		
		if(cloudGameProgress.levelsPlayed > 20)
		{
			for(int i = 21; i <= 25; i++)
			{
				PlayerPrefs.SetInt("ActOfEndurance_"+i, cloudGameProgress.actOfEndurance[i-21]);
			}

			for(int i = 21; i <= 30; i++)
			{
				PlayerPrefs.SetInt("PrimalInstinct_"+i, cloudGameProgress.primalInstinct[i-21]);
			}

			// Ace_21 takes ace[0] and Ace_50 takes ace[29].
			for(int i = 21; i <= 50; i++)
			{
				PlayerPrefs.SetInt("Ace_"+ i, cloudGameProgress.ace[i-21]);
			}
		}
		#endregion

			#region  Achievements for 50-80 Levels
		if(cloudGameProgress.levelsPlayed > 50)
		{
			for(int i = 51; i <= 55; i++)
			{
				PlayerPrefs.SetInt("BraveHeart_"+i, cloudGameProgress.braveHeart[i-51]);
			}

			for(int i = 51; i <= 60; i++)
			{
				PlayerPrefs.SetInt("GodOfLight_"+i, cloudGameProgress.godOfLight[i-51]);
			}

			for(int i = 51; i <= 80; i++)
			{
				PlayerPrefs.SetInt("Unreal_"+i,cloudGameProgress.unreal[i-51]);
			}
		}

		#endregion
		
			#region  Achievements for 80-110 Levels
		if(cloudGameProgress.levelsPlayed > 80)
		{
			
			for(int i = 81; i <= 90; i++)
			{
				PlayerPrefs.SetInt("Invincible_"+i, cloudGameProgress.invincible[i-81]);
			}

			for(int i = 81; i <= 100; i++)
			{
				PlayerPrefs.SetInt("Majestic_"+i, cloudGameProgress.majestic[i-81]);
			}

			for(int i = 81; i <= 110; i++)
			{
				PlayerPrefs.SetInt("Bewitched_"+i, cloudGameProgress.bewitched[i-81]);
			}
		}
		#endregion

			#region  Achievements for 110-140 Levels
		if(cloudGameProgress.levelsPlayed > 110)
		{
			for(int i = 111; i <= 120; i++)
			{
				PlayerPrefs.SetInt("PhoenixRising_"+ i, cloudGameProgress.phoenixRising[i-111]);
			}

			for(int i = 111; i <= 120; i++)
			{
				PlayerPrefs.SetInt("TimeBender_"+i, cloudGameProgress.timeBender[i-111]);	
			}

			for(int i = 111; i <=140; i++)
			{
				PlayerPrefs.SetInt("Legendary_"+i, cloudGameProgress.legendary[i-111]);
			}
		}

		#endregion
	}

	/// <summary>
	/// Builds the snapshot from a screenshot, a fixed played time, a description with the local
	/// time, and freshly generated JSON.
	/// </summary>
	private IEnumerator MakeScreenshotAndSaveGameData() {
		
		//make sure what we are reading will be written to the screenshot texture
		yield return new WaitForEndOfFrame();

		//get screenshot of the game for the saved game containers
		int width = Screen.width;
		int height = Screen.height;

		Texture2D Screenshot = new Texture2D(width, height, TextureFormat.RGB24, false);
		
		// ReadPixels copies the rendered frame into the texture, and Apply uploads the copied
		// pixels.
		Screenshot.ReadPixels(new Rect(0, 0, width, height), 0, 0);
		Screenshot.Apply();
		
		// The played time passed to the snapshot is always 20000 and is not measured.
		long TotalPlayedTime = 2000 * 10;
		

		//save name
		string currentSaveName = "BadLight";
		
		// In the format, H gives the hour from 0 to 23 without a leading zero.
		string description = "Modified data at: " + DateTime.Now.ToString("MM/dd/yyyy H:mm:ss");
		
		//save using the saved game manager
		GenerateJsonGameProgress();
		// Subscribed just before the request; ActionGameSaveResult removes itself when it runs.
		GooglePlaySavedGamesManager.ActionGameSaveResult += ActionGameSaveResult;
		SA_Singleton<GooglePlaySavedGamesManager>.instance.CreateNewSnapshot(currentSaveName, description, Screenshot, json, TotalPlayedTime);
		Destroy (Screenshot);
	}

	/// <summary>
	/// Opens the rating dialog; its result arrives in onRatePopUpClose.
	/// </summary>
	public void RateUs()
	{
		AndroidRateUsPopUp rate = AndroidRateUsPopUp.Create("Rate Us", rateText, rateUrl);
		rate.ActionComplete += onRatePopUpClose;
	}

	/// <summary>
	/// Only RATED unlocks the FreeFolk achievement. Every result, including values the switch does
	/// not list, also shows a message naming the button.
	/// </summary>
	void onRatePopUpClose(AndroidDialogResult result) {
		switch(result) {
		case AndroidDialogResult.RATED:
			SubmitAchievement (Achievement.FreeFolk);
			Debug.Log ("Rate button pressed");
			break;
		case AndroidDialogResult.REMIND:
			Debug.Log ("Remind button pressed");
			break;
		case AndroidDialogResult.DECLINED:
			Debug.Log ("Decline button pressed");
			break;
		}
		
		AndroidMessage.Create("Result", result.ToString()+" button pressed");
	}

	
	/// <summary>
	/// Unsubscribes first, so a later LoadSavedGames call adds a fresh handler. On success with at
	/// least one save, the first listed save is loaded by title and its data arrives in
	/// ActionGameSaveLoaded. A failure or an empty list does nothing.
	/// </summary>
	void ActionAvailableGameSavesLoaded(GooglePlayResult res) {
		
		GooglePlaySavedGamesManager.ActionAvailableGameSavesLoaded -= ActionAvailableGameSavesLoaded;
		
		if(res.IsSucceeded ) {
			if( SA_Singleton<GooglePlaySavedGamesManager>.instance.AvailableGameSaves.Count > 0) {
				
				GP_SnapshotMeta meta = SA_Singleton<GooglePlaySavedGamesManager>.instance.AvailableGameSaves[0];
				SA_Singleton<GooglePlaySavedGamesManager>.instance.LoadSpanshotByName(meta.Title);
				
			}
		} else {
		}
	}
	
	/// <summary>
	/// On YES, loads the first listed save by title, as ActionAvailableGameSavesLoaded does.
	/// </summary>
	void OnSpanshotLoadDialogComplete(AndroidDialogResult res) {
		if(res == AndroidDialogResult.YES) {
			GP_SnapshotMeta meta = SA_Singleton<GooglePlaySavedGamesManager>.instance.AvailableGameSaves[0];
			SA_Singleton<GooglePlaySavedGamesManager>.instance.LoadSpanshotByName(meta.Title);
		}
	}
	
	/// <summary>
	/// When the saved-game screen asks for a new save, starts the same screenshot-and-save
	/// coroutine as SaveGameProgressToCloud.
	/// </summary>
	void ActionNewGameSaveRequest() {
		Debug.Log("New  Game Save Requested, Creating new save..");
		
		StartCoroutine(MakeScreenshotAndSaveGameData());
	}
	
	/// <summary>
	/// Only a successful load reaches GetAndSetGameProgressFromCloud, which overwrites local
	/// PlayerPrefs with the snapshot's JSON.
	/// </summary>
	void ActionGameSaveLoaded(GP_SpanshotLoadResult result) {
		
		Debug.Log("ActionGameSaveLoaded: "+result.Message);
		
		if(result.IsSucceeded) {

			GetAndSetGameProgressFromCloud(result.Snapshot.stringData);
		}
	}
	
	
	void ActionGameSaveResult(GP_SpanshotLoadResult result) {
		GooglePlaySavedGamesManager.ActionGameSaveResult -= ActionGameSaveResult;
		
		Debug.Log("ActionGameSaveResult: "+result.Message);

		
		if(result.IsSucceeded) {
			Debug.Log("Games Saved: " + result.Snapshot.meta.Title);
		} else {
			Debug.Log("Games Save Failed");
		}
	}
	
	/// <summary>
	/// Keeps the snapshot modified later: with local at 1000 and remote at 2000, remote is kept. On
	/// equal timestamps local is kept.
	/// </summary>
	void ActionConflict(GP_SnapshotConflict result) {
		
		
		Debug.Log("Conflict Detected: ");
		GP_Snapshot local = result.Snapshot;
		GP_Snapshot remote = result.ConflictingSnapshot;
		GP_Snapshot resolved = local;
		
		
		
		if( local.meta.LastModifiedTimestamp < remote.meta.LastModifiedTimestamp) {
			resolved = remote;
		}
		
		result.Resolve(resolved);
		
	}
	
	void OnPlayerDisconnected() {
	}
	
	/// <summary>
	/// Every connection loads saved games, so after sign-in a successfully loaded save replaces
	/// local progress.
	/// </summary>
	void OnPlayerConnected() {
		LoadSavedGames();
	}
	
	void OnConnectionResult(GooglePlayConnectionResult result) {
		Debug.Log(result.code.ToString());
	}
	
	/// <summary>
	/// Opens any screen requested while disconnected, then records the connected state. A failed
	/// result clears the connected flag and leaves the pending flags set.
	/// </summary>
	void ActionConnectionResultReceived(GooglePlayConnectionResult result) {
		if(result.IsSuccess) {
			if(callAchivmntUI)
			{
				SA_Singleton<GooglePlayManager>.Instance.ShowAchievementsUI();
				callAchivmntUI = false;
			}
			if(callLeaderboardUI)
			{
				SA_Singleton<GooglePlayManager>.Instance.ShowLeaderBoardsUI();
				callLeaderboardUI = false;
			}
					
			Playerconnected =  true;
		} else {
					Playerconnected =  false;
		}
	}

	void OnScoreSubmited(GP_LeaderboardResult result) {


		GooglePlayManager.ActionScoreSubmited -= OnScoreSubmited; 
		
		string board = result.Leaderboard.Id;
		string data = result.Message;

		Debug.Log("Bad Light : LeaderBoard "+board+" : "+data);
	}


	/// <summary>
	/// Removes the handlers Start added; the events are static and would otherwise keep calling
	/// this destroyed object.
	/// </summary>
	void OnDestroy()
	{
		GooglePlayConnection.ActionConnectionResultReceived -= ActionConnectionResultReceived;
		GooglePlayManager.ActionScoreSubmited -= OnScoreSubmited;
		GooglePlayConnection.ActionPlayerConnected -= OnPlayerConnected;
		GooglePlayConnection.ActionPlayerDisconnected -= OnPlayerDisconnected;
		
		GooglePlayConnection.ActionConnectionResultReceived -= OnConnectionResult;
		
		GooglePlaySavedGamesManager.ActionNewGameSaveRequest -= ActionNewGameSaveRequest;
		GooglePlaySavedGamesManager.ActionGameSaveLoaded -= ActionGameSaveLoaded;
		GooglePlaySavedGamesManager.ActionConflict -= ActionConflict;
	}
}

/// <summary>
/// Serializable so entries can be edited in the GooglePlayInfo asset. name is compared with the
/// enum's ToString text, and leaderBoardName is the ID sent to the service.
/// </summary>
[Serializable]
public class LeaderBoard
{
	public string name;

	public string leaderBoardName;
}

/// <summary>
/// Same pairing for achievements: name is compared with the enum text, and achievementName is sent
/// to the service.
/// </summary>
[Serializable]
public class AchievementInfo
{
	public string name;

	public string achievementName;
}

/// <summary>
/// Same pairing, used by SubmitIncrementAchievement.
/// </summary>
[Serializable]
public class IncrementAchievementInfo
{
	public string name;

	public string achievementName;
}

/// <summary>
/// Asset holding the three lookup lists read by the submit methods.
/// </summary>
public class GooglePlayInfo : ScriptableObject
{
	[Space]
	[Header("Achievements")]
	public List<AchievementInfo> achievements;

	public List<IncrementAchievementInfo> incrementAchievement;

	[Space]
	[Header("LeaderBoards")]
	public List<LeaderBoard> leaderBoard;
}
