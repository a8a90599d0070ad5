/*
 * Tests the menus from launch onward: world and level pages, the level map's line and page
 * scrolling, the mission screen and the prologue. Each test starts with Play.Launch or
 * Play.StartLevel and seeds PlayerPrefs where progress matters. It then drives HUD, LevelSelection
 * and MissionImpossible commands and checks panel visibility, texts and stored values.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    [Fact]
    public void LaunchSetsUpProgressMusicAndServices()
    {
        // The launch output is joined with a 4.1-second wait, so messages printed after startup
        // are captured too.
        string log = Play.Launch() + Play.Do("wait 4.1");
        Assert.Equal(1, PlayerPrefs.GetInt("LevelNumber"));
        // A fresh launch starts with 6 hints, and the label shows one less, "5".
        Assert.Equal(6, PlayerPrefs.GetInt("HintNumber"));
        Assert.Equal("5", HUD.Instance.HintText.text);
        Assert.True(Play.Active("Audio: T n S new menu BG 01"));
        Assert.True(HUD.Instance.Home.transform.GetChild(1).gameObject.activeSelf);
        Assert.Contains("\"levelsPlayed\":1", log);
        // The Inception message appears exactly once across launch and the wait.
        Assert.Single(System.Text.RegularExpressions.Regex.Matches(log, "Inception Incremental"));
        Assert.Contains("Level 3:", log);
    }

    [Fact]
    public void PlayButtonShowsWorldsWithStarCountsAndLocks()
    {
        Play.Launch();
        PlayerPrefs.SetInt("LevelNumber", 51);
        PlayerPrefs.SetInt("LvlWiseStarCount3", 1);
        // A stored time of 65 s appears below as "00:01:05:00", that is 1 minute and 5 seconds.
        PlayerPrefs.SetFloat("PlayerTime3", 65);
        Play.Do("call HUD.LvlSelection", "wait 0.5");
        // The world panel is not up after 0.5 s but is after 0.7 s.
        Assert.False(HUD.Instance.WorldPanel.activeSelf);
        Play.Do("wait 0.2");
        HUD hud = HUD.Instance;
        Assert.True(hud.WorldPanel.activeSelf && !hud.Home.activeSelf);
        // One star in world 1 out of 20 levels; worlds 2 and 5 show 0 of 30.
        Assert.Equal(new[] { "1/20", "0/30", "0/30" }, new[] { hud.W_starText1.text, hud.W_starText2.text, hud.W_starText5.text });
        Assert.Equal("00:01:05:00", hud.World1time_text.text);
        // With LevelNumber 51, the first two of the four WorldUnlock objects are inactive and the
        // last two are active.
        Assert.Equal(new[] { false, false, true, true }, System.Array.ConvertAll(hud.WorldUnlock, w => w.activeSelf));
    }

    [Fact]
    public void WorldSelectOpensLevelPageAndEscapeWalksBackHome()
    {
        Play.Launch();
        PlayerPrefs.SetInt("LevelNumber", 3);
        PlayerPrefs.SetInt("LvlWiseStarCount1", 1);
        Play.Do("call HUD.LvlSelection", "wait 1", "call HUD.WorldSelect 0", "wait 1.4");
        // The level page appears between 1.4 s and 1.6 s after WorldSelect.
        Assert.False(HUD.Instance.LevelSelctn.activeSelf);
        Play.Do("wait 0.2");
        Assert.True(Play.Active("LevelPage1"));
        Assert.Equal(HUD.Instance.LvlSelGoldStar, Star(1));
        Assert.Equal(HUD.Instance.LvlSelBlackStar, Star(2));
        // LevelNumber 3 opens levels 2 and 3, while level 4 stays locked.
        Assert.Equal(new[] { false, false, true }, new[] { Locked(2), Locked(3), Locked(4) });
        // One star held against 20 needed leaves 19, shown as spaced-out letters.
        Assert.StartsWith("n e e d  19  m o r e", HUD.Instance.DisplayText.text);
        // Each Escape steps back one screen: from the level page to the world panel, then to home.
        Play.Do("key Escape");
        Assert.True(HUD.Instance.WorldPanel.activeSelf && !HUD.Instance.LevelSelctn.activeSelf);
        Play.Do("key Escape");
        Assert.True(HUD.Instance.Home.activeSelf && !HUD.Instance.WorldPanel.activeSelf);
    }

    /// <summary>
    /// Reads the sprite on the Star1 child of the level button named "L" plus the number.
    /// </summary>
    static Sprite Star(int level) => Play.Object("L" + level).transform.FindChild("Star1").GetComponent<Image>().sprite;

    /// <summary>
    /// A level counts as locked if either its LvlLockbg or its Roots child is active.
    /// </summary>
    static bool Locked(int level)
    {
        Transform button = Play.Object("L" + level).transform;
        return button.FindChild("LvlLockbg").gameObject.activeSelf || button.FindChild("Roots").gameObject.activeSelf;
    }

    [Fact]
    public void LevelMapLineFillsToClearedLevelAndParticleMovesToNextButton()
    {
        Play.StartLevel(1);
        Play.Do(Play.WinLevel1);
        Play.Do("call HUD.LvlCompleteNext", "wait 1.5");
        LineDrawLvlSelectn line = Play.Get<LineDrawLvlSelectn>();
        // After 1.5 s the line under world 1's map has started filling but is still below 0.15.
        Assert.InRange(line.Graph[0].fillAmount, 0.001f, 0.149f);
        Play.Do("wait 2");
        // Two seconds later it has settled between 0.15 and 0.16.
        Assert.InRange(line.Graph[0].fillAmount, 0.15f, 0.16f);
        // The next-level particle has moved under button L2, and level 2 is now open.
        Assert.Equal("L2", line.NextLevelPartcle.transform.parent.name);
        Assert.True(line.NextLevelPartcle.activeSelf && !Locked(2));
    }

    // Clearing level 10 scrolls page 1 to -650; clearing 30 holds page 2 at its target 0;
    // clearing 40 takes page 2 to -1300, and clearing 30 again brings it back to 0; clearing 130
    // takes page 5 to -1300.
    [Fact]
    public void MapPagesScrollFromWhereTheyStand()
    {
        // Levels 10, 40 and 130 share one board (right, right, up, up, left); clear30 wins level 30.
        string[] clear = { "key RightArrow", "key RightArrow", "key UpArrow", "key UpArrow", "key LeftArrow", "wait 1", "call HUD.LvlCompleteNext", "wait 3" };
        string[] clear30 = { "key UpArrow", "key UpArrow", "key RightArrow", "key RightArrow", "wait 1", "call HUD.LvlCompleteNext", "wait 3" };
        string[] Open(int world, int level) => new[] { "call HUD.WorldSelect " + world, "wait 2", "call LevelSelection.GotoLevel " + level, "wait 1",
            "call LevelSelection.GotoLvlSelFromMission", "wait 1" };
        // Starts level 10 while storing LevelNumber 30, because StartLevel stores the larger of
        // the two numbers.
        Play.StartLevel(10, 30);
        // Seeds one star on each of levels 1 to 29 before play.
        for (int n = 1; n < 30; n++)
        {
            PlayerPrefs.SetInt("LvlWiseStarCount" + n, 1);
        }
        Play.Do(clear);
        // The third argument sets the precision to 0 decimal places, so the page x is compared
        // rounded to a whole number.
        Assert.Equal(-650f, Page(0).x, 0);
        Play.Do(Open(1, 30).Concat(clear30).ToArray());
        // Clearing level 30 raises LevelNumber to 31.
        Assert.Equal(31, PlayerPrefs.GetInt("LevelNumber"));
        Assert.Equal(0f, Page(1).x, 0);
        // LevelNumber 131 opens every level up to 130, so levels 40 and 130 can be entered.
        PlayerPrefs.SetInt("LevelNumber", 131);
        Play.Do(Open(1, 40).Concat(clear).ToArray());
        Assert.Equal(-1300f, Page(1).x, 0);
        Play.Do(Open(1, 30).Concat(clear30).ToArray());
        Assert.Equal(0f, Page(1).x, 0);
        Play.Do(Open(4, 130).Concat(clear).ToArray());
        Assert.Equal(-1300f, Page(4).x, 0);
    }

    /// <summary>
    /// Reads the local position of the first child of the page's LevelUI1_30 entry, the part that
    /// scrolls.
    /// </summary>
    static Vector3 Page(int index) => HUD.Instance.LevelUI1_30[index].transform.GetChild(0).GetComponent<RectTransform>().localPosition;

    [Fact]
    public void MissionScreenShowsMovesAndMissionTexts()
    {
        Play.Launch();
        Play.OpenMission(0, 1);
        LevelSelection ls = LevelSelection.Instance;
        Assert.True(ls.MissionUI.activeSelf);
        // Level 1's mission screen shows 6 as the maximum number of moves and 4 as the minimum.
        Assert.Equal(("6", "4"), (ls.MaxMovesInMissiontxt.text, ls.MinMovesInMissiontxt.text));
        MissionImpossible missions = MissionImpossible.Instance;
        Play.Do("call MissionImpossible.MissionSelect 2");
        // Mission 2 reads the timer text with 10 and hides TimerGo; mission 1 reads the zero-star
        // text and hides ZeroStarGo.
        Assert.Equal("beat the timer\n 10", missions.MissionText.text);
        Assert.False(missions.TimerGo.activeSelf);
        Play.Do("call MissionImpossible.MissionSelect 1");
        Assert.Equal("Get Zero Star", missions.MissionText.text);
        Assert.False(missions.ZeroStarGo.activeSelf);
        Play.Do("call MissionImpossible.MissionReset");
        // MissionReset returns to the one-star text and shows both objects again.
        Assert.Equal("Get One Star", missions.MissionText.text);
        Assert.True(missions.ZeroStarGo.activeSelf && missions.TimerGo.activeSelf);
        Play.Do("call LevelSelection.MissionClose");
        Assert.False(ls.MissionUI.activeSelf);
    }

    [Fact]
    public void PrologueClosesOnLevelOneAndOnEscape()
    {
        Play.Launch();
        Play.Do("call LevelSelection.ShowPrologue");
        GameObject prologue = LevelSelection.Instance.Prologue;
        Assert.True(prologue.activeSelf);
        // Going to level 1 closes the prologue, and the mission screen is up half a second later.
        Play.Do("call LevelSelection.GotoLevel 1");
        Assert.False(prologue.activeSelf);
        Play.Do("wait 0.5");
        Assert.True(LevelSelection.Instance.MissionUI.activeSelf);
        // Escape also closes a prologue that was opened again.
        Play.Do("call LevelSelection.MissionClose", "call LevelSelection.ShowPrologue", "key Escape");
        Assert.False(prologue.activeSelf);
    }
}
