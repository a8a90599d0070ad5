// Drives the example's scene the way a player does, through the example's own commands.
using System;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Play
{
    /// <summary>Inputs that win level 1 through its tutorial, from the level's start.</summary>
    public static readonly string[] WinLevel1 =
        { "tap 3 4", "wait 0.2", "key LeftArrow", "key DownArrow", "tap 3 4", "wait 0.2", "key LeftArrow", "key RightArrow", "wait 1" };

    /// <summary>Inputs that win level 2 through its OK-button tutorial, from the level's start.</summary>
    public static readonly string[] WinLevel2 =
        { "call LevelTutorials.Ok", "key LeftArrow", "call LevelTutorials.Ok", "key DownArrow", "call LevelTutorials.Ok", "key LeftArrow", "key RightArrow", "wait 1" };

    /// <summary>A fresh launch of the game, as the example starts it; what it printed.</summary>
    public static string Launch() => Capture(Commands.Launch);

    /// <summary>Runs the commands; returns all that they and the game printed.</summary>
    public static string Do(params string[] lines) => Capture(() =>
    {
        foreach (var line in lines) Commands.Run(line, Console.Out);
    });

    static string Capture(Action run)
    {
        var saved = Console.Out;
        var text = new StringWriter();
        Console.SetOut(text);
        try { run(); } finally { Console.SetOut(saved); }
        return text.ToString();
    }

    /// <summary>From the home screen: the play button, world N's page and level L's mission screen.</summary>
    public static string OpenMission(int world, int level) =>
        Do("call HUD.LvlSelection", "wait 1", $"call HUD.WorldSelect {world}", "wait 2", $"call LevelSelection.GotoLevel {level}", "wait 1");

    /// <summary>Launches with LevelNumber set and starts that level (world from its number).</summary>
    public static string StartLevel(int level, int levelNumber = 0)
    {
        Launch();
        PlayerPrefs.SetInt("LevelNumber", Math.Max(level, levelNumber));
        int world = level <= 20 ? 0 : level <= 50 ? 1 : level <= 80 ? 2 : level <= 110 ? 3 : 4;
        return OpenMission(world, level) + Do("call LevelSelection.GotoLvlSelFromMission", "wait 1");
    }

    /// <summary>The scene's component of that type, active ones first.</summary>
    public static T Get<T>() where T : Component =>
        EngineHost.Objects.Select(g => g.GetComponent<T>()).Where(c => c != null).OrderBy(c => c.gameObject.activeInHierarchy ? 0 : 1).First();

    public static GameObject Object(string name) => EngineHost.Objects.First(g => g.name == name);

    public static bool Active(string name) => EngineHost.Objects.Any(g => g.name == name && g.activeInHierarchy);

    /// <summary>Red (tinted) tiles of level N.</summary>
    public static int RedTiles(int level) =>
        LevelSelection.Instance.Level[level].GetComponentsInChildren<Block>().Count(b => b.tinted);
}
