using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void LaunchSetsUpProgressMusicAndServices()
    {
        string log = Play.Launch() + Play.Do("wait 4.1");
        Assert.Equal(1, PlayerPrefs.GetInt("LevelNumber"));
        Assert.Equal(6, PlayerPrefs.GetInt("HintNumber"));
        Assert.Equal("5", HUD.Instance.HintText.text);
        Assert.True(Play.Active("Audio: T n S new menu BG 01"));
        Assert.True(HUD.Instance.Home.transform.GetChild(1).gameObject.activeSelf);
        Assert.Contains("\"levelsPlayed\":1", log);
        Assert.Single(System.Text.RegularExpressions.Regex.Matches(log, "Inception Incremental"));
        Assert.Contains("Level 3:", log);
    }
}
