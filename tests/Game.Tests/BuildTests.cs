/*
 * Loads GooglePlayInfo.json into a new GooglePlayInfo instance. It then checks that the
 * achievement, incremental achievement and leaderboard lists hold exactly the enum names, with the
 * same count and the same order as Enum.GetNames.
 */
using Xunit;

public class BuildTests
{
    [Fact]
    public void GooglePlayInfoNamesEveryAchievementAndLeaderboard()
    {
        var info = UnityEngine.ScriptableObject.CreateInstance<GooglePlayInfo>();
        UnityEngine.JsonUtility.FromJsonOverwrite(System.IO.File.ReadAllText("GooglePlayInfo.json"), info);
        Assert.Equal(System.Enum.GetNames(typeof(Achievement)), info.achievements.ConvertAll(a => a.name));
        Assert.Equal(System.Enum.GetNames(typeof(IncrAchievement)), info.incrementAchievement.ConvertAll(a => a.name));
        Assert.Equal(System.Enum.GetNames(typeof(Leaderboard)), info.leaderBoard.ConvertAll(a => a.name));
    }
}
