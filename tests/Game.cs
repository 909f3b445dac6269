using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The game keeps its state in statics, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the player as a new user would, after the prefs are wiped or seeded.</summary>
public static class Game
{
    public static GamePlayer Start(Action seedPrefs = null)
    {
        PlayerPrefs.DeleteAll();
        seedPrefs?.Invoke();
        Gameplay.currentLevel = 1;
        Gameplay.move = 0;
        Gameplay.adAttempts = 0;
        tutorial.pressedTile = "";
        var player = new GamePlayer();
        player.Start();
        return player;
    }

    /// <summary>Runs the commands and returns the last screen.</summary>
    public static string Do(this GamePlayer player, params string[] commands)
    {
        string screen = null;
        foreach (string command in commands) screen = player.Command(command);
        return screen;
    }

    /// <summary>Taps every tile of the level's path, in order.</summary>
    public static string Solve(this GamePlayer player, int level)
    {
        Solution.getLevelSolution(level);
        return player.Do(Solution.LevelSolution.Select(t => "click " + t).ToArray());
    }

    /// <summary>The screen's line for the object with this label, or null.</summary>
    public static string Line(string screen, string label)
    {
        return screen.Split('\n').FirstOrDefault(l => l.TrimStart() == label || l.TrimStart().StartsWith(label + " ["));
    }

    public static string Printed(Action action)
    {
        TextWriter old = Console.Out;
        var printed = new StringWriter();
        Console.SetOut(printed);
        try { action(); } finally { Console.SetOut(old); }
        return printed.ToString();
    }

    public static void Completed(params int[] levels)
    {
        foreach (int level in levels) PlayerPrefs.SetString(level.ToString(), "true");
    }
}
