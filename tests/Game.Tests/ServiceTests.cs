/*
 * Drives the game through the Play harness and checks the outcomes of options, sounds, the info
 * and exit panels, the shop, achievements, leaderboards, cloud saves, rating, sharing,
 * notifications, ads and menu effects. Every test except the cloud-save round trip begins with
 * Play.Launch. Each test then sends script commands (calls, waits, keys, slider moves, dialog
 * answers, notifications) and checks the returned log, the scene objects and the PlayerPrefs
 * values. The waits give the game time to connect, load and finish purchases before a result is
 * read. Static hooks on the purchase and saved-games managers set up store prices, paid purchases,
 * snapshots and conflicts.
 */
using System.Linq;
using System.Reflection;
using Facebook.Unity;
using Facebook.Unity.Example;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ServiceTests
{
    // A cloud save's progress JSON: `levels` levels played, the first `stars` of them with a star.
    static string Progress(int levels, int stars)
    {
        // List gives n entries, and the first `ones` of them are 1. For example, List(3, 2) gives
        // "[1,1,0]", so Progress(3, 2) stars levels 1 and 2 of 3.
        string List(int n, int ones) => "[" + string.Join(",", Enumerable.Range(0, n).Select(i => i < ones ? 1 : 0)) + "]";
        // The master array always has 20 entries, whatever `levels` is. The chronos and spellBound
        // arrays are all zeros.
        return "{\"levelsPlayed\":" + levels + ",\"levelsStar\":" + List(levels, stars) + ",\"starCollector\":" + List(levels, stars)
            + ",\"chronos\":" + List(levels, 0) + ",\"spellBound\":" + List(levels, 0) + ",\"master\":" + List(20, 0) + "}";
    }

    // Starts level n (in the first two worlds) of the running launch, keeping the prefs set so far.
    static string StartLevel(int n)
    {
        // The level is stored as LevelNumber before the mission opens. This is the same value that
        // winning a level advances, as the world-end test shows when it reaches 21.
        PlayerPrefs.SetInt("LevelNumber", n);
        // Levels 1–20 open in world 0 and later levels in world 1, so StartLevel(21) uses world 1.
        // The logs of both steps are joined and returned.
        return Play.OpenMission(n <= 20 ? 0 : 1, n) + Play.Do("call LevelSelection.GotoLvlSelFromMission", "wait 1");
    }

    /// <summary>
    /// This is false when `first` is absent. It is also false when `then` is absent, because
    /// IndexOf then returns -1, which is below any found index.
    /// </summary>
    static bool Before(string log, string first, string then) =>
        log.IndexOf(first) >= 0 && log.IndexOf(first) < log.IndexOf(then);

    [Fact]
    public void OptionsMuteAndSlidersSetVolumesAndStoredSettings()
    {
        Play.Launch();
        Play.Do("wait 1", "call HUD.OptionSelectPanel", "wait 0.5");
        HUD hud = HUD.Instance;
        Assert.True(hud.OptionPanel.activeSelf);
        // Muting music and sound sets both HUD volumes and the Music and Sound prefs to zero, and
        // it silences the menu background audio.
        Play.Do("call HUD.MuteMusic", "call HUD.MuteSound");
        Assert.Equal((0f, 0f), (hud.MusicVol, hud.FXVolume));
        Assert.Equal((0f, 0f), (PlayerPrefs.GetFloat("Music"), PlayerPrefs.GetFloat("Sound")));
        Assert.Equal(0f, Play.Object("Audio: T n S new menu BG 01").GetComponent<AudioSource>().volume);
        // The second MuteMusic call turns music back on before the sliders are moved.
        Play.Do("call HUD.MuteMusic", "slider MusicSlider 0.4", "slider SfxSlider 0.5");
        Assert.Equal((0.4f, 0.5f), (hud.MusicVol, hud.FXVolume));
        // After the effects slider moves, Sound reads 1 again, while MusicVal and SoundVal hold
        // the slider levels.
        Assert.Equal((0.4f, 1f, 0.5f), (PlayerPrefs.GetFloat("MusicVal"), PlayerPrefs.GetFloat("Sound"), PlayerPrefs.GetFloat("SoundVal")));
        Play.Do("call HUD.GotoHome", "wait 0.5");
        Assert.False(hud.OptionPanel.activeSelf);
    }

    [Fact]
    public void ButtonSoundsAndAnimationEventsPlayAtTheEffectsVolume()
    {
        Play.Launch();
        // Sound is muted first, so the mission clip started by OnClicked must play at volume 0.
        Play.Do("wait 1", "call HUD.MuteSound");
        Play.Get<LevelSelection>().OnClicked(4);
        Play.Get<ButtonsAudio>().ArrowPlay();
        Assert.Equal(0f, Play.Object("Audio: T n S mission play").GetComponent<AudioSource>().volume);
        Assert.True(Play.Active("Audio: T n S new_World arrow efx 01"));
        // Every button index from 1 to 15 and the four animation events are run in one batch. Any
        // index that the switch mishandles shows up as an "Exception" in the log.
        string log = Play.Do(Enumerable.Range(1, 15).Select(n => "call button_click.ButtonClick " + n)
            .Concat(new[] { "call ButtonsAudio.AudioPlay", "call ButtonsAudio.BeginAnimPlay", "call ButtonsAudio.Score", "call ButtonsAudio.Timer" }).ToArray());
        Assert.DoesNotContain("Exception", log);
        ButtonsAudio events = Play.Get<ButtonsAudio>();
        // Score and Timer start only their own sources, so the hint and moves sources stay idle
        // until Hint is called.
        Assert.True(events.ScoreObj.isPlaying && events.TimerObj.isPlaying);
        Assert.False(events.hintObj.isPlaying || events.MovesObj.isPlaying);
        events.Hint();
        Assert.True(events.hintObj.isPlaying && !events.MovesObj.isPlaying);
        button_click click = Play.Get<button_click>();
        // Index 3 plays the levelClick source.
        click.ButtonClick(3);
        Assert.True(click.levelClick.isPlaying);
    }

    [Fact]
    public void InfoPanelLinksBoardButtonsAndExit()
    {
        Play.Launch();
        HUD hud = HUD.Instance;
        // Link, PrivacyPolicy, Eula and Support each log an OpenURL line in that order. The page
        // list below follows the same order, with an empty page for Link.
        string log = Play.Do("wait 1", "call HUD.InfoPanel", "call HUD.Link", "call HUD.PrivacyPolicy", "call HUD.Eula", "call HUD.Support");
        Assert.True(hud.InfoPanelObj.activeSelf);
        foreach (string page in new[] { "", "privacy-policy/", "eula/", "support/" })
        {
            // The trailing newline makes the empty page match only the bare site address. Without
            // it, that address would also match as a prefix of the other three links.
            Assert.Contains("OpenURL: http://gamestudio.example/" + page + "\n", log);
        }
        Play.Do("call HUD.InfoPanelClose", "call HUD.BtnDisplay");
        Assert.True(hud.BoardBtnobj.activeSelf && !hud.InfoPanelObj.activeSelf);
        // With the board buttons shown, Escape opens the exit panel, and the board buttons end up
        // hidden.
        Play.Do("call HUD.BtnDisplay", "key Escape");
        Assert.True(hud.ExitPanelObj.activeSelf && !hud.BoardBtnobj.activeSelf);
        Play.Do("call HUD.ExitClose");
        Assert.False(hud.ExitPanelObj.activeSelf);
        // The result is written to TextWriter.Null, so only the returned flag and the side effects
        // are checked: a quit request and the exit particle playing.
        Assert.False(Commands.Run("call HUD.AppExit", System.IO.TextWriter.Null));
        Assert.True(EngineHost.QuitRequested && hud.ExitParticle.isPlaying);
    }

    [Fact]
    public void ShopShowsDefaultPricesAndUnpaidPurchasesChangeNothing()
    {
        Play.Launch();
        HUD hud = HUD.Instance;
        Play.Do("wait 1", "call HUD.CartOpen");
        Assert.True(hud.CartObj.activeSelf);
        // With no store prices given, the shop shows these rupee defaults in this order: 50, 100
        // and 200 spells, then no-ads and unlock-all.
        Assert.Equal(new[] { " Rs 150", " Rs 200", " Rs 250", " Rs 300", " Rs 350" },
            new[] { hud.FiftySpellTxt, hud.HrndSpellTxt, hud.TwoHndrdSpellTxt, hud.NoAdsSpellTxt, hud.UnlockAllSpellTxt }.Select(t => t.text));
        foreach (string buy in new[] { "Buy50Spell", "Buy100Spell", "Buy200Spell", "UnlockAllWorlds", "RemoveAds" })
        {
            // TestPurchasesPaid is not set here, so each purchase fails and the failure dialog is
            // closed with ok. A monetization analytics event is still logged.
            string log = Play.Do("call GoogleIAP." + buy, "wait 1", "dialog ok");
            Assert.Contains("[dialog] Product Purchase Failed", log);
            Assert.Contains("[Analytics] event: Monetization / ", log);
        }
        // The hint count stays 6 and LevelNumber stays 1, which are the launch values the paid
        // test builds on.
        Assert.Equal((6, 1), (PlayerPrefs.GetInt("HintNumber"), PlayerPrefs.GetInt("LevelNumber")));
        Play.Do("call HUD.CartClose");
        Assert.False(hud.CartObj.activeSelf);
    }

    [Fact]
    public void ShopShowsTheStorePricesWhenItGivesThem()
    {
        Play.Launch();
        string[] skus = { "50_spells", "100_spells", "200_spells", "removeads", "unlockalllevels" };
        foreach (string sku in skus)
        {
            // Each price is "$" plus the SKU's length. For example, "50_spells" gives "$9" and
            // "unlockalllevels" gives "$15", so every label can be traced to its SKU.
            AndroidInAppPurchaseManager.TestPrices[sku] = "$" + sku.Length;
        }
        Play.Do("wait 1", "call HUD.CartOpen");
        HUD hud = HUD.Instance;
        // The SKU order matches the label order, which shows that removeads feeds the no-ads label
        // and unlockalllevels feeds the unlock-all label.
        Assert.Equal(skus.Select(s => "$" + s.Length),
            new[] { hud.FiftySpellTxt, hud.HrndSpellTxt, hud.TwoHndrdSpellTxt, hud.NoAdsSpellTxt, hud.UnlockAllSpellTxt }.Select(t => t.text));
    }

    [Fact]
    public void PaidPurchasesAddHintsAndOpenAllWorlds()
    {
        Play.Launch();
        // With this hook set, store purchases succeed, so the grants are applied.
        AndroidInAppPurchaseManager.TestPurchasesPaid = true;
        Play.Do("wait 1", "call GoogleIAP.Buy50Spell", "wait 0.1");
        // The 6 starting hints plus 50 give 56.
        Assert.Equal(56, PlayerPrefs.GetInt("HintNumber"));
        Play.Do("call GoogleIAP.Buy100Spell", "call GoogleIAP.Buy200Spell", "wait 0.1");
        // 56 + 100 + 200 = 356.
        Assert.Equal(356, PlayerPrefs.GetInt("HintNumber"));
        string log = Play.Do("call GoogleIAP.UnlockAllWorlds", "call GoogleIAP.RemoveAds", "wait 0.1");
        // Unlocking all worlds sets LevelNumber to 140.
        Assert.Equal(140, PlayerPrefs.GetInt("LevelNumber"));
        Assert.DoesNotContain("Product Purchase Failed", log);
    }

    [Fact]
    public void AchievementsAreSubmittedByIdAtStartFlipsAndWin()
    {
        Play.Launch();
        // The entry's achievementName is changed to a distinct id. This shows that the unlock is
        // submitted under achievementName rather than under the entry's name.
        GooglePlay.instance.googlePlayInfo.achievements.First(a => a.name == "SoItBegan").achievementName = "id-so-it-began";
        string log = StartLevel(1);
        Assert.Contains("achievement unlocked: id-so-it-began", log);
        log = Play.Do(Play.WinLevel1) + Play.Do("call GooglePlay.ShowAchievements");
        // Winning level 1 advances the incremental achievements. LeapOfFaith gains 4 steps and
        // each one listed below gains 1.
        Assert.Contains("  LeapOfFaith: 4 steps", log);
        foreach (string id in new[] { "ChronosI", "Swift", "Master", "SpellBound", "StarCollectorI" })
        {
            Assert.Contains("  " + id + ": 1 steps", log);
        }
        // After a reset, the listing reports zero achievements.
        Assert.Contains("achievements (0)", Play.Do("call GooglePlay.ResetAchievements", "call GooglePlay.ShowAchievements"));
    }

    // The Play UIs asked for before the connection open once it is made.
    [Fact]
    public void PlayUisConnectFirstAndShowWhatWasSubmitted()
    {
        Play.Launch();
        string log = Play.Do("call GooglePlay.ShowAchievements", "call GooglePlay.ShowLeaderBoard");
        // Both UIs are asked for before any connection, yet the log shows the connection first and
        // the listings after it.
        Assert.True(Before(log, "[Google Play] connected", "[Google Play] achievements ("));
        Assert.True(Before(log, "[Google Play] connected", "[Google Play] leaderboards (0)"));
        // The score of 3000 is submitted to the Apello board. The short wait lets it arrive before
        // the board is listed.
        log = Play.Do("call GooglePlay.submitscoreToLB", "wait 0.1", "call GooglePlay.ShowLeaderBoard");
        Assert.Contains("LeaderBoard Apello : Score 3000 submitted", log);
        Assert.Contains("  Apello: 3000", log);
    }

    [Fact]
    public void AllAchivCallSubmitsTheEarnedUnsubmittedAchievement()
    {
        Play.Launch();
        // Achiv_0 marks the achievement as earned and AchivSubmitStat_0 marks it as sent.
        // AllAchivCall submits it only while the first is set and the second is not.
        PlayerPrefs.SetInt("Achiv_0", 1);
        Assert.Contains("SubmitAchivment_0", Play.Do("call AchievementManager.AllAchivCall"));
        PlayerPrefs.SetInt("AchivSubmitStat_0", 1);
        Assert.DoesNotContain("SubmitAchivment_0", Play.Do("call AchievementManager.AllAchivCall"));
    }

    [Fact]
    public void WorldTimeScoreIsSubmittedAtTheWorldsEnd()
    {
        Play.Launch();
        // Levels 1–19 each get one star, 4 moves and 2 seconds, so the whole world is starred once
        // level 20 is won.
        for (int i = 1; i < 20; i++)
        {
            PlayerPrefs.SetInt("LvlWiseStarCount" + i, 1);
            PlayerPrefs.SetInt("PlayerMoves" + i, 4);
            PlayerPrefs.SetFloat("PlayerTime" + i, 2);
        }
        StartLevel(20);
        // These four key presses finish level 20 and complete the world.
        string log = Play.Do("key RightArrow", "key DownArrow", "key DownArrow", "key RightArrow", "wait 1");
        // The 19 earlier levels at 2 s each give 38 s, and level 20 adds its recorded time.
        float time = 38 + PlayerPrefs.GetFloat("PlayerTime20");
        // The time is submitted in milliseconds and truncated by the cast. For example, 40.5 s
        // would give 40500.
        Assert.Contains("score " + (long)(time * 1000) + " submitted to Opacus", log);
        Assert.Equal(21, PlayerPrefs.GetInt("LevelNumber"));
        // The expected score is 1e8 × 20 levels / (80 moves × time). The 80 moves are 19 levels ×
        // 4 plus the four keys pressed in level 20. The check allows one decimal place.
        Assert.Equal(100000000f * 20 / (80 * time), WorldScore.instance.CalWorldScore(1, 20), 1);
        PlayerPrefs.SetInt("LvlWiseStarCount7", 0);
        // Once a single level in the world has no star, the world time is 0.
        Assert.Equal(0, WorldScore.instance.CalWorldTime(1, 20));
    }

    // Save after level 1, win level 2, then load the save back.
    [Fact]
    public void CloudSaveLoadedBackRestoresTheSavedProgress()
    {
        // This test starts level 1 directly instead of launching to the menu.
        Play.StartLevel(1);
        Play.Do(Play.WinLevel1);
        // The cloud save is taken right after level 1 is won. The game then moves on to level 2.
        Play.Do("call GooglePlay.SaveGameProgressToCloud", "wait 1", "call HUD.LvlCompleteNext", "wait 2",
            "call LevelSelection.GotoLevel 2", "wait 1", "call LevelSelection.GotoLvlSelFromMission", "wait 1");
        Play.Do(Play.WinLevel2);
        // Winning level 2 moves LevelNumber to 3.
        Assert.Equal(3, PlayerPrefs.GetInt("LevelNumber"));
        Play.Do("call GooglePlay.LoadSavedGames", "wait 1");
        // Loading the save restores the state from before level 2: LevelNumber 2, a star on level
        // 1 and none on level 2.
        Assert.Equal((2, 1, 0), (PlayerPrefs.GetInt("LevelNumber"), PlayerPrefs.GetInt("LvlWiseStarCount1"), PlayerPrefs.GetInt("LvlWiseStarCount2")));
    }

    // A save already in the cloud (made on another device) before the launch connects.
    [Fact]
    public void SaveInTheCloudIsLoadedOnConnectingAtLaunch()
    {
        Play.Launch();
        // The snapshot is created after launch but before the wait, so it is already there when
        // the connection made during the wait looks for saved progress.
        GooglePlaySavedGamesManager.Instance.CreateNewSnapshot("BadLight", "", null, Progress(3, 2), 0);
        Play.Do("wait 1");
        // levelsPlayed 3 becomes LevelNumber 3, and levelsStar [1,1,0] becomes the per-level star
        // counts 1, 1 and 0.
        Assert.Equal((3, 1, 1, 0), (PlayerPrefs.GetInt("LevelNumber"), PlayerPrefs.GetInt("LvlWiseStarCount1"),
            PlayerPrefs.GetInt("LvlWiseStarCount2"), PlayerPrefs.GetInt("LvlWiseStarCount3")));
        // The starCollector entry for level 2 is stored under the 1-based key StarCollector_2.
        Assert.Equal(1, PlayerPrefs.GetInt("StarCollector_2"));
    }

    [Fact]
    public void SavedGamesPickerSavesNewAndLoadsByTitle()
    {
        Play.Launch();
        Play.Do("wait 1");
        PlayerPrefs.SetInt("LevelNumber", 5);
        // Choosing "new" in the picker saves the current progress, including LevelNumber 5, under
        // the BadLight title.
        string log = Play.Do("call GooglePlay.ShowSavedGamesUI", "dialog new", "wait 1");
        Assert.Contains("[Google Play] game saved: BadLight", log);
        PlayerPrefs.SetInt("LevelNumber", 1);
        // Picking BadLight by title loads that save, so LevelNumber returns from 1 to 5.
        log = Play.Do("call GooglePlay.ShowSavedGamesUI", "dialog BadLight", "wait 1");
        Assert.Contains("[BadLight]", log);
        Assert.Equal(5, PlayerPrefs.GetInt("LevelNumber"));
    }

    [Fact]
    public void ConflictKeepsTheNewerSnapshot()
    {
        Play.Launch();
        Play.Do("wait 1");
        // The conflict holds a 2-level save at time 1000 and a 3-level save at time 2000. The
        // newer one wins, so LevelNumber becomes 3.
        GooglePlaySavedGamesManager.RaiseConflict("BadLight", Progress(2, 0), 1000, Progress(3, 0), 2000);
        Play.Do("wait 0.1", "call GooglePlay.LoadSavedGames", "wait 1");
        Assert.Equal(3, PlayerPrefs.GetInt("LevelNumber"));
        // The newer save is now listed first (4 levels at time 3000). The result of 4 shows that
        // the choice follows the timestamp, not the position.
        GooglePlaySavedGamesManager.RaiseConflict("BadLight", Progress(4, 0), 3000, Progress(2, 0), 2000);
        Play.Do("wait 0.1", "call GooglePlay.LoadSavedGames", "wait 1");
        Assert.Equal(4, PlayerPrefs.GetInt("LevelNumber"));
    }

    [Fact]
    public void RateUsRatedUnlocksFreeFolkAndEveryAnswerShowsItsResult()
    {
        Play.Launch();
        Play.Do("wait 1");
        // Each non-rating answer shows its own result. "later" is reported as CLOSED.
        foreach (var (answer, result) in new[] { ("remind", "REMIND"), ("declined", "DECLINED"), ("later", "CLOSED") })
        {
            Assert.Contains("[dialog] Result: " + result + " button pressed", Play.Do("call GooglePlay.RateUs", "dialog " + answer, "dialog ok"));
        }
        // None of the non-rating answers unlocks FreeFolk. Only the RATED answer below does.
        Assert.DoesNotContain("FreeFolk", Play.Do("call GooglePlay.ShowAchievements"));
        Assert.Contains("[dialog] Result: RATED button pressed", Play.Do("call GooglePlay.RateUs", "dialog RATED", "dialog ok"));
        Assert.Contains("  FreeFolk: unlocked", Play.Do("call GooglePlay.ShowAchievements"));
    }

    [Fact]
    public void FacebookIsInitialisedAndSharingPausesTheGameUntilItReturns()
    {
        Assert.Contains("[Facebook] initialised", Play.Launch());
        Assert.True(FB.IsInitialized);
        // Sharing sets timeScale to 0. The success callback, delivered during the short wait, sets
        // it back to 1.
        Play.Get<BadLight_Facebook>().shareapp();
        Assert.Equal(0f, Time.timeScale);
        Assert.Contains("ShareLink success!", Play.Do("wait 0.1"));
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void PushNotificationsAreHandledByTheirData()
    {
        Play.Launch();
        // What the handler made of the notification is kept in the script's private field.
        FieldInfo handled = typeof(Onesignal_BadLight).GetField("extraMessage", BindingFlags.NonPublic | BindingFlags.Static);
        // The notification text is "hello" and its data is discount=10. The handler logs the
        // message and keeps the discount value.
        Assert.Contains("HandleNotification:messagehello", Play.Do("notify hello discount=10"));
        Assert.Equal("10", handled.GetValue(null));
        // When actionSelected is in the data, the pressed button id is kept instead.
        Play.Do("notify hi actionSelected=share");
        Assert.Equal("Pressed ButtonId: share", handled.GetValue(null));
        // With no data at all, the opened text is kept.
        Play.Do("notify good news");
        Assert.Equal("Notification opened with text: good news", handled.GetValue(null));
    }

    [Fact]
    public void InterstitialAdIsShownThenNotFor120Seconds()
    {
        Play.Launch();
        const string shown = "[Heyzap] interstitial ad shown";
        // After the first animation end shows an ad, further ends are ignored until 120 s have
        // passed since that ad.
        Assert.Contains(shown, Play.Do("wait 1", "call AnimaitonEndDetect.AnimEnd"));
        // A call right away and another after 119 s both fall inside the 120 s gap.
        Assert.DoesNotContain(shown, Play.Do("call AnimaitonEndDetect.AnimEnd", "wait 119", "call AnimaitonEndDetect.AnimEnd"));
        // One more second brings the gap to 120 s, so the next animation end shows an ad again.
        Assert.Contains(shown, Play.Do("wait 1", "call AnimaitonEndDetect.AnimEnd"));
    }

    [Fact]
    public void MenuBehavioursWanderRefillDeactivateAndDecodeCloudData()
    {
        string log = Play.Launch();
        // The launch log prints level 2's stored star, moves and time values in this fixed-width
        // layout.
        Assert.Contains("Level 2:    |Star : 4       |Moves : 5       |Time : 6", log);
        Transform wander = Play.Object("MenuParticle").transform;
        Vector3 start = wander.localPosition;
        bool moved = false;
        // 300 samples 0.05 s apart cover 15 s. The particle must stay within ±2 in x and ±3 in y,
        // with 0.05 of slack, and it must move at least once.
        for (int i = 0; i < 300; i++)
        {
            Play.Do("wait 0.05");
            Vector3 p = wander.localPosition;
            Assert.InRange(p.x, -2.05f, 2.05f);
            Assert.InRange(p.y, -3.05f, 3.05f);
            moved |= p != start;
        }
        Assert.True(moved);
        // At launch the stripe fill is 0.08, checked to three decimals.
        Assert.Equal(0.08f, Play.Object("Stripe").GetComponent<Image>().fillAmount, 3);
        // Deactivating the particles also hides the home page buttons.
        Play.Do("call ParticleTrigger.DeactivateAllParticles");
        Assert.False(Play.Active("HomePageButtons"));
        // With EnergyNumber at 10, a restart followed by 3 s fills the stripe completely.
        PlayerPrefs.SetInt("EnergyNumber", 10);
        Play.Do("call HUD.RestartLevel", "wait 3");
        Assert.Equal(1f, Play.Object("Stripe").GetComponent<Image>().fillAmount);
    }

    [Theory]
    [InlineData(9)]
    [InlineData(21)]
    public void RippleGrowsFromThePlayerAndPlaysEnterOnWallsTilesAndArrows(int n)
    {
        Play.Launch();
        GameObject level = LevelSelection.Instance.Level[n];
        // These are the active objects under the chosen level's root. Level 21 comes from the
        // second world, because StartLevel picks world 1 for it.
        GameObject[] parts = EngineHost.Objects.Where(g => g.transform.root == level.transform && g.activeSelf).ToArray();
        Animator[] touched = parts.Where(g => g.GetComponent<Wall>() || g.GetComponent<DirectionTranslator>()).Select(g => g.GetComponent<Animator>()).ToArray();
        Animator[] tiles = parts.Where(g => g.GetComponent<Block>()).Select(g => g.GetComponent<Animator>()).ToArray();
        string log = StartLevel(n);
        Transform ripple = level.transform.Find("TriggerAnim");
        Assert.Equal(Play.Object("Player").transform.position, ripple.position);
        Vector3 from = ripple.position;
        // The tile under the player is dropped, and the other tiles' states are cleared. Only
        // states set after the start then count.
        tiles = tiles.Where(a => a.transform.position != from).ToArray();
        foreach (Animator a in tiles)
        {
            a.State = "";
        }
        log += Play.Do("wait 5", "key LeftArrow"); // LevelCompletionScript reads the key too
        // After 5 s the ripple's local x scale must be between 6 and 7.1.
        Assert.InRange(ripple.localScale.x, 6f, 7.1f);
        // After 5 s the ripple reaches the cells next to the start: the wall or arrow and a tile.
        ILookup<bool, Animator> near = touched.Concat(tiles).ToLookup(a =>
            Mathf.Abs(a.transform.position.x - from.x) <= 1 && Mathf.Abs(a.transform.position.y - from.y) <= 1);
        // The nearby set counts cells within 1 unit in both x and y, so diagonal cells are
        // included. Exactly two of these animators must be in Enter.
        Assert.Equal(2, near[true].Count(a => a.State == "Enter"));
        // At least one of the entered animators must be a wall or an arrow, not only a tile.
        Assert.Contains(near[true], a => touched.Contains(a));
        // Every wall, arrow or tile farther away must keep its cleared state.
        Assert.All(near[false], a => Assert.Equal("", a.State));
        Assert.DoesNotContain("Exception", log);
    }
}
