/*
 * Plays whole levels through Play's commands and checks the rules of play: starting a level,
 * one-tile moves that turn tiles over and can be undone, wins and their stored results, and
 * failing on running out of moves. It also covers pause, the app going to the background, zoom,
 * restart and locks. The input arrays are solutions the tests replay. State is read through
 * LevelSelection.Instance, HUD.Instance and PlayerPrefs.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class PlayTests
{
    // Level 3's board: the ball starts at (3, 0); up, up, left, down turn its 4 red tiles white.
    static readonly string[] WinLevel3 = { "key UpArrow", "key UpArrow", "key LeftArrow", "key DownArrow", "wait 1" };

    // Level 3 won with 6 moves: up and undo, twice, flips the start tile and the one above it back.
    static readonly string[] WinLevel3InSix =
        { "key UpArrow", "key A", "key UpArrow", "key A", "key UpArrow", "key UpArrow", "key LeftArrow", "key DownArrow", "wait 1" };

    // Level 20, the first world's end: right, down, down, right.
    static readonly string[] WinLevel20 = { "key RightArrow", "key DownArrow", "key DownArrow", "key RightArrow", "wait 1" };

    static LevelSelection Ls => LevelSelection.Instance;

    static Vector3 Ball => Ls.Player.transform.position;

    /// <summary>
    /// The level's Pos1 child marks where the ball is placed when the level starts or restarts.
    /// </summary>
    static Vector3 Pos1(int level) => Ls.Level[level].transform.FindChild("Pos1").position;

    /// <summary>
    /// Finds the block whose parent sits at (x, y, 0); First throws if no block is there.
    /// </summary>
    static Block BlockAt(int level, float x, float y) =>
        Ls.Level[level].GetComponentsInChildren<Block>().First(b => b.transform.parent.position == new Vector3(x, y, 0));

    [Fact]
    public void StartingALevelPlacesBallSetsMovesCameraTimerAndMusic()
    {
        // Joins the start's output with BGMusicSelect's, so both the achievement message and the
        // ad caching message can be checked.
        string log = Play.StartLevel(1) + Play.Do("call LevelSelection.BGMusicSelect");
        Assert.Equal(1, Ls.Lno);
        Assert.True(Ls.Level[1].activeSelf && HUD.Instance.GamePlayPanel.activeSelf);
        Assert.Equal(3f, Camera.main.orthographicSize);
        Assert.Equal(Pos1(1), Ball);
        // Level 1 starts with 6 moves, and the counter label matches the number.
        Assert.Equal((6, "6"), (Ls.FxdMvesCount, Ls.MovesCount.text));
        Assert.Contains("achievement unlocked: SoItBegan", log);
        Assert.Contains("[Chartboost] cache interstitial", log);
        Assert.True(Play.Active("Audio: Tints and shades_Game BG 01"));
        Assert.False(Play.Active("Audio: T n S new menu BG 01"));
        // After 1.1 s the timer reads one second.
        Play.Do("wait 1.1");
        Assert.Equal("00:01", Ls.TimerText.text);
    }

    [Fact]
    public void EachMoveGoesOneTileFlipsItAndUndoReturnsTheBall()
    {
        Play.StartLevel(3);
        string log = Play.Do("key UpArrow");
        Block above = BlockAt(3, 3, 1);
        Assert.Equal(new Vector3(3, 1, 0), Ball);
        Assert.Equal((5, "5"), (Ls.FxdMvesCount, Ls.MovesCount.text));
        // The tile left behind turns white at once, but its red-to-white animation object only
        // activates after 0.2 s.
        Assert.False(above.tinted);
        Assert.False(above.spriteAnimRToW.activeSelf);
        Play.Do("wait 0.2");
        Assert.True(above.spriteAnimRToW.activeSelf);
        // Moving back down onto the start tile tints it red again and starts its white-to-red
        // animation. Each of the two moves prints one LeapOfFaith message.
        log += Play.Do("swipe down", "wait 0.4");
        Block start = BlockAt(3, 3, 0);
        Assert.True(start.tinted && start.spriteAnimWToR.activeSelf);
        Assert.Equal(2, Regex.Matches(log, "LeapOfFaith Incremental").Count);
        Assert.Equal(4, Ls.FxdMvesCount);
        // After two more ups the ball is at (3,2). Each A undoes one move, back to (3,1) and then
        // to Pos1.
        Play.Do("key UpArrow", "key UpArrow", "key A");
        Assert.Equal(new Vector3(3, 1, 0), Ball);
        Play.Do("key A");
        Assert.Equal(Pos1(3), Ball);
        // After a retry there is nothing to undo, so A leaves the ball at Pos1.
        Play.Do("call HUD.PauseRetry", "wait 1", "key A");
        Assert.Equal(Pos1(3), Ball);
    }

    [Fact]
    public void WinningStoresStarBestMovesTimeMissionsAndUnlocksNextLevel()
    {
        Play.StartLevel(1);
        Play.Do(Play.WinLevel1);
        Assert.True(HUD.Instance.LvlCompletedPanel.activeSelf && Ls.star1.activeSelf);
        // The solution takes 4 moves, which is stored as the level's best moves.
        Assert.Equal("4", Ls.Lvlcmp_MovesText.text);
        Assert.Equal(1, PlayerPrefs.GetInt("LvlWiseStarCount1"));
        Assert.Equal(4, PlayerPrefs.GetInt("PlayerMoves1"));
        Assert.InRange(PlayerPrefs.GetFloat("PlayerTime1"), 0.5f, 10f);
        // Missions 1 and 3 are stored as 1 and mission 2 as 0 for a one-star win.
        Assert.Equal(new[] { 1, 0, 1 }, new[] { 1, 2, 3 }.Select(m => PlayerPrefs.GetInt("Mission1_" + m)));
        Assert.Equal(2, PlayerPrefs.GetInt("LevelNumber"));
    }

    // The completed panel's Retry, Next and Home
    [Fact]
    public void CompletedPanelRetryNextAndHome()
    {
        Play.StartLevel(3);
        Play.Do(WinLevel3);
        Play.Do("call HUD.LvlCompleteRetry", "wait 1.2");
        Assert.False(HUD.Instance.LvlCompletedPanel.activeSelf);
        Assert.True(HUD.Instance.GamePlayPanel.activeSelf && Ls.Player.activeSelf);
        // Retry restores level 3 to 6 moves and 4 red tiles, with the ball at Pos1.
        Assert.Equal((3, 6, 4), (Ls.Lno, Ls.FxdMvesCount, Play.RedTiles(3)));
        Assert.Equal(Pos1(3), Ball);
        Play.Do(WinLevel3);
        Play.Do("call HUD.LvlCompleteNext", "wait 1.1");
        // Next and Home from the completed panel both leave the level for level page 1 and close
        // the panel.
        Assert.True(HUD.Instance.LevelSelctn.activeSelf && Play.Active("LevelPage1"));
        Assert.False(Ls.Level[3].activeSelf || HUD.Instance.LvlCompletedPanel.activeSelf);
        Play.Do("call LevelSelection.GotoLevel 3", "wait 1", "call LevelSelection.GotoLvlSelFromMission", "wait 1");
        Play.Do(WinLevel3);
        Play.Do("call HUD.GotoHome_LvlCmplt", "wait 1.1");
        Assert.True(HUD.Instance.LevelSelctn.activeSelf && Play.Active("LevelPage1"));
        Assert.False(Ls.Level[3].activeSelf || HUD.Instance.LvlCompletedPanel.activeSelf);
    }

    // The condition text, chosen by the level: a world's end, a mechanic's first level, or the
    // general text
    [Fact]
    public void ConditionTextShowsBeforeTheResult()
    {
        // Reads the text in the third child of the panel's first child.
        string Condition() => HUD.Instance.LvlCompletedPanel.transform.GetChild(0).GetChild(2).GetComponent<UnityEngine.UI.Text>().text;
        Play.StartLevel(20);
        Play.Do(WinLevel20);
        Play.Do("call LevelSelection.LevelCompletedWithText");
        // Level 20, a world's end, gets condition text 3; level 1 gets text 0; level 3 falls to
        // the general text 7.
        Assert.Equal(Ls.LvlConditionsText[3], Condition());
        Play.StartLevel(1);
        Play.Do(Play.WinLevel1);
        Play.Do("call LevelSelection.LevelCompletedWithText");
        Assert.Equal(Ls.LvlConditionsText[0], Condition());
        Play.StartLevel(3);
        Play.Do(WinLevel3);
        Play.Do("call LevelSelection.LevelCompletedWithText");
        Transform panel = HUD.Instance.LvlCompletedPanel.transform;
        Assert.True(panel.GetChild(0).gameObject.activeSelf);
        Assert.Equal(Ls.LvlConditionsText[7], Condition());
        // Until the touch, only the condition part of the panel is showing.
        Assert.False(panel.GetChild(1).gameObject.activeSelf || panel.GetChild(2).gameObject.activeSelf);
        // The star appears between 0.8 s and 1.1 s after the touch.
        Play.Do("call LevelSelection.LvlConditionWithTouch", "wait 0.8");
        Assert.False(Ls.star1.activeSelf);
        Play.Do("wait 0.3");
        Assert.True(panel.gameObject.activeSelf && Ls.star1.activeSelf);
    }

    [Fact]
    public void RunningOutOfMovesFailsThenRetryOrHome()
    {
        // Six alternating moves use all of level 3's 6 moves without clearing it.
        string[] lose = { "key UpArrow", "key DownArrow", "key UpArrow", "key DownArrow", "key UpArrow", "key DownArrow" };
        Play.StartLevel(3);
        Play.Do(lose);
        // The retry panel is not up after 0.4 s but is after 0.6 s.
        Play.Do("wait 0.4");
        Assert.False(HUD.Instance.RetryPanel.activeSelf);
        Play.Do("wait 0.2");
        Assert.True(HUD.Instance.RetryPanel.activeSelf);
        Play.Do("call HUD.LvlFailRetry", "wait 1.2");
        Assert.False(HUD.Instance.RetryPanel.activeSelf);
        // Retry restores 6 moves, the 4 red tiles and the ball's start.
        Assert.Equal((6, 4), (Ls.FxdMvesCount, Play.RedTiles(3)));
        Assert.Equal(Pos1(3), Ball);
        Play.Do(lose);
        Play.Do("wait 0.6", "call HUD.GotoHome_LvlFail");
        Assert.True(HUD.Instance.LevelSelctn.activeSelf);
        Assert.False(Ls.Level[3].activeSelf || Ls.Player.activeSelf || HUD.Instance.RetryPanel.activeSelf);
    }

    [Fact]
    public void PauseStopsTimerAndControlsUntilResumedOrRetried()
    {
        Play.StartLevel(3);
        Play.Do("wait 0.5", "key Escape");
        HUD hud = HUD.Instance;
        Assert.True(hud.PausePanel.activeSelf);
        // The pause panel shows the level number and 4, the level's minimum moves.
        Assert.Equal(("Level - 3", "4"), (hud.P_levelNoText.text, hud.P_MinMovesText.text));
        float time = Ls.TimeCount;
        // While paused, a move is ignored and the timer does not advance.
        Play.Do("key UpArrow", "wait 1");
        Assert.Equal(Pos1(3), Ball);
        Assert.Equal(time, Ls.TimeCount);
        Play.Do("call HUD.PauseHide", "wait 0.5");
        Assert.False(hud.PausePanel.activeSelf);
        Play.Do("key UpArrow");
        Assert.Equal(new Vector3(3, 1, 0), Ball);
        Assert.True(Ls.TimeCount > time);
        Play.Do("call HUD.PauseMethod");
        Assert.True(hud.PausePanel.activeSelf);
        Play.Do("call HUD.PauseRetry", "wait 1");
        Assert.False(hud.PausePanel.activeSelf);
        // A retry from pause resets the moves to 6 and the timer to "00:00".
        Assert.Equal((6, "00:00"), (Ls.FxdMvesCount, Ls.TimerText.text));
        Assert.Equal(Pos1(3), Ball);
    }

    // The app paused in a level
    [Fact]
    public void AppPausedInALevelPausesItAndPauseToHomeLeavesIt()
    {
        Play.StartLevel(3);
        // Going to the background and back opens the pause panel and stops the timer.
        Play.Do("background on", "background off");
        Assert.True(HUD.Instance.PausePanel.activeSelf);
        Assert.False(Ls.Timerbool);
        Play.Do("call HUD.PauseToHome", "wait 0.5");
        Assert.True(HUD.Instance.LevelSelctn.activeSelf);
        Assert.False(HUD.Instance.PausePanel.activeSelf || Ls.Level[3].activeSelf || Ls.Player.activeSelf);
    }

    [Fact]
    public void PinchZoomStaysWithinTheLevelRangeLimits()
    {
        Play.StartLevel(12);
        // Level 12 opens at size 4.1. A pinch out brings it to 3.9 and a pinch in to 4.3, compared
        // to 3 decimal places.
        Assert.Equal(4.1f, Camera.main.orthographicSize, 3);
        Play.Do("pinch out");
        Assert.Equal(3.9f, Camera.main.orthographicSize, 3);
        Play.Do("pinch in");
        Assert.Equal(4.3f, Camera.main.orthographicSize, 3);
    }

    [Fact]
    public void RestartLoadsTheSceneAgainAndKeepsProgress()
    {
        Play.StartLevel(3);
        Play.Do(WinLevel3);
        LevelSelection old = Ls;
        Play.Do("call HUD.RestartLevel", "wait 0.1");
        // Unity's == makes a destroyed object equal null, so the old LevelSelection was destroyed
        // by the reload.
        Assert.True(old == null);
        Assert.True(Ls != null && !ReferenceEquals(old, Ls));
        Assert.True(HUD.Instance.Home.activeSelf && !Ls.Level[3].activeSelf);
        // The reload keeps LevelNumber 4 and level 3's star.
        Assert.Equal((4, 1), (PlayerPrefs.GetInt("LevelNumber"), PlayerPrefs.GetInt("LvlWiseStarCount3")));
    }

    // Rules

    [Fact]
    public void MoveIntoAWallCostsNoMove()
    {
        Play.StartLevel(3);
        // Both moves from the start hit walls: the ball stays at Pos1 and no move is counted or
        // spent.
        Play.Do("key RightArrow", "key LeftArrow");
        Assert.Equal(Pos1(3), Ball);
        Assert.Equal((0, 6, "6"), (Ls.FixedMoves, Ls.FxdMvesCount, Ls.MovesCount.text));
    }

    [Fact]
    public void ReplayWithMoreMovesGetsNoStarAndKeepsBestMovesAndTime()
    {
        Play.StartLevel(3);
        Play.Do(WinLevel3);
        float best = PlayerPrefs.GetFloat("PlayerTime3");
        Play.Do("call HUD.LvlCompleteRetry", "wait 2");
        Play.Do(WinLevel3InSix);
        Assert.True(HUD.Instance.LvlCompletedPanel.activeSelf);
        // Winning in 6 moves earns no star, but the stored star, best moves of 4 and best time
        // from the first win remain.
        Assert.Equal((6, 0), (Ls.FixedMoves, Ls.GainedStarsCount));
        Assert.True(Ls.LvlCmpBlackStar.activeSelf && !Ls.star1.activeSelf);
        Assert.Equal((1, 4), (PlayerPrefs.GetInt("LvlWiseStarCount3"), PlayerPrefs.GetInt("PlayerMoves3")));
        Assert.Equal(best, PlayerPrefs.GetFloat("PlayerTime3"));
    }

    [Fact]
    public void MissionStarsForTheStarZeroStarsAndBeatingTheTimer()
    {
        Play.StartLevel(3);
        // The 10.5-second wait makes the later six-move win slow as well as starless.
        Play.Do("wait 10.5");
        Play.Do(WinLevel3InSix);
        Assert.Equal(0, PlayerPrefs.GetInt("LvlWiseStarCount3"));
        // That win meets only mission 2, stored as 1, while missions 1 and 3 are stored as 0.
        Assert.Equal(new[] { 0, 1, 0 }, new[] { 1, 2, 3 }.Select(m => PlayerPrefs.GetInt("Mission3_" + m)));
        Play.Do("call HUD.LvlCompleteRetry", "wait 1.2");
        Play.Do(WinLevel3);
        // A fast four-move win meets missions 1 and 3, and mission 2 stays at 1 from before, so
        // all three read 1.
        Assert.Equal(new[] { 1, 1, 1 }, new[] { 1, 2, 3 }.Select(m => PlayerPrefs.GetInt("Mission3_" + m)));
    }

    [Fact]
    public void WorldEndHoldsLevelNumberUntilItsStarsAreThere()
    {
        Play.StartLevel(20);
        Play.Do(WinLevel20);
        // With no stars on the other levels, LevelNumber stays at 20 and the message asks for 19
        // more.
        Assert.Equal(20, PlayerPrefs.GetInt("LevelNumber"));
        Assert.Equal("Get More 19 Stars To Unlock Next Region", HUD.Instance.DisplayText.text);
        // Seeding one star on each of levels 1 to 19 supplies the 19 missing stars, so the next
        // win raises LevelNumber to 21.
        for (int n = 1; n < 20; n++)
        {
            PlayerPrefs.SetInt("LvlWiseStarCount" + n, 1);
        }
        Play.Do("call HUD.LvlCompleteRetry", "wait 1.2");
        Play.Do(WinLevel20);
        Assert.Equal(21, PlayerPrefs.GetInt("LevelNumber"));
        Assert.Equal("Next Region Unlocked", HUD.Instance.DisplayText.text);
    }

    [Fact]
    public void LockedWorldAndLockedLevelDoNotOpen()
    {
        Play.Launch();
        Play.Do("call HUD.LvlSelection", "wait 1", "call HUD.WorldSelect 1", "wait 2");
        // World 1 is locked after a fresh launch, so selecting it stays on the world panel.
        Assert.True(HUD.Instance.WorldPanel.activeSelf);
        Assert.False(HUD.Instance.LevelSelctn.activeSelf);
        Play.Do("call HUD.WorldSelect 0", "wait 2", "call LevelSelection.GotoLevel 2", "wait 1");
        Assert.True(Play.Active("LevelPage1"));
        // Level 2 is locked with LevelNumber 1, so the level page stays up and no mission screen
        // opens.
        Assert.False(Ls.MissionUI.activeSelf);
    }
}
