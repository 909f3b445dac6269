/*
 * Each test seeds PlayerPrefs in the delegate given to Start, drives the game with scripted clicks
 * and drags through GamePlayer, and then checks the returned screen text and the stored values.
 * One test instead loads solutions.xml and checks the shape of every level's tile path.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using UnityEngine;
using Xunit;
using static Game;

/// <summary>The rules the jobs rest on: level bands, hints, medals, the levels' paths, locked buttons.</summary>
public class RuleTests
{
    [Fact]
    public void NextCrossesIntoTheNextGridAtLevels11And51()
    {
        GamePlayer player = Start(() => { PlayerPrefs.SetInt("tutComplete", 1); Completed(Enumerable.Range(1, 49).ToArray()); });
        player.Do("click Classic", "click Easy", "click 10");
        player.Solve(10);
        string screen = player.Do("click Next");
        Assert.StartsWith("== 4x4 ==", screen);
        Assert.NotNull(Line(screen, "Level 11"));

        player.Do("click Quit", "drag -100", "drag -100", "click 50");
        player.Solve(50);
        screen = player.Do("click Next");
        Assert.StartsWith("== 5x5 ==", screen);
        Assert.NotNull(Line(screen, "Level 51"));
    }

    [Fact]
    public void OnlyAFifthLevelsFirstCompletionGivesAHint()
    {
        GamePlayer player = Start(() => { PlayerPrefs.SetInt("tutComplete", 1); Completed(1, 2, 3, 4); });
        player.Do("click Classic", "click Easy", "click 5");
        player.Solve(5);
        // The hint count after the first solve of level 5 is the baseline. Solving level 5 again,
        // and then level 4, must leave it unchanged, and the static Progress.totalHints must match
        // the stored value.
        Assert.Equal(4, PlayerPrefs.GetInt("totalHints"));
        player.Do("click Quit", "click 5");
        player.Solve(5);
        player.Do("click Quit", "click 4");
        player.Solve(4);
        Assert.Equal(4, PlayerPrefs.GetInt("totalHints"));
        Assert.Equal(4, Progress.totalHints);
    }

    [Theory]
    [InlineData(2, "participation")]
    [InlineData(3, "bronze")]
    [InlineData(5, "silver")]
    [InlineData(10, "gold")]
    public void ASurvivalFailGivesTheMedalOfItsScore(int score, string medal)
    {
        GamePlayer player = Start(() => { PlayerPrefs.SetInt("currentscore", score); PlayerPrefs.SetInt("highscore", 20); });
        string screen = player.Do("click Survival", "click tile_3x3");
        Assert.NotNull(Line(screen, "You Scored: " + score));
        Assert.NotNull(Line(screen, "medal(Clone) [" + medal + "]"));
        Assert.Equal(20, PlayerPrefs.GetInt("highscore"));
    }

    [Fact]
    public void EveryLevelIsAPathFromTheTopLeftToTheBottomRightOfItsGrid()
    {
        XElement[] levels = XDocument.Load(Path.Combine(AppContext.BaseDirectory, "Resources", "solutions.xml")).Root.Elements("Level").ToArray();
        Assert.Equal(135, levels.Length);
        for (int level = 1; level <= 135; level++)
        {
            // Sizes come from the level bands: levels 1–10 use 3, 11–50 use 4 and 51–135 use 5, so
            // level 50 gets 4.
            int size = level <= 10 ? 3 : level <= 50 ? 4 : 5;
            // Each element value such as "tile_2x3" becomes the coordinate pair [2, 3].
            var tiles = levels[level - 1].Elements().Select(e => e.Value.Replace("tile_", "").Split('x').Select(int.Parse).ToArray()).ToList();
            Assert.Equal(new[] { 1, 1 }, tiles.First());
            Assert.Equal(new[] { size, size }, tiles.Last());
            // Coordinates are at most 5, so row*10+col gives each tile its own key, and any
            // repeated key means a tile was visited twice.
            Assert.Equal(tiles.Count, tiles.Select(t => t[0] * 10 + t[1]).Distinct().Count());
            Assert.All(tiles, t => Assert.True(t.All(c => c >= 1 && c <= size), "level " + level));
            for (int i = 1; i < tiles.Count; i++)
            {
                // The row and column differences must add up to exactly 1. A move from 1x1 to 1x2
                // passes, but a diagonal move to 2x2 gives 2 and fails.
                Assert.True(Math.Abs(tiles[i][0] - tiles[i - 1][0]) + Math.Abs(tiles[i][1] - tiles[i - 1][1]) == 1, "level " + level + " step " + i);
            }
        }
    }

    [Fact]
    public void ClicksOnLockedOrUsedButtonsChangeNothing()
    {
        GamePlayer player = Start(() => PlayerPrefs.SetInt("tutComplete", 1));
        // Clicking the locked Medium button leaves the game on the level selection screen.
        Assert.StartsWith("== LevelSelection ==", player.Do("click Classic", "click Medium"));
        string screen = player.Do("click Easy", "click 3");
        Assert.StartsWith("== Levels3x3 ==", screen);
        Assert.Equal(1, Gameplay.currentLevel);
        player.Do("click 1", "click tile_1x1");
        // Clicking the same tile a second time neither fails the level nor adds a move.
        screen = player.Do("click tile_1x1");
        Assert.Null(Line(screen, "Level Failed"));
        Assert.Equal(1, Gameplay.move);
    }
}
