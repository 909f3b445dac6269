/*
 * Xunit facts that each start the game with Game.Start, which wipes PlayerPrefs, runs an optional
 * seed and resets a few statics. Each fact then drives the game with typed commands such as "click
 * X", "drag N", "wait S" and "back", and checks the text screen the player returns. Game.Line
 * finds a line by its trimmed label, either bare or followed by " [", so the checks compare whole
 * lines of label, kind, colour and "disabled". Some facts also read Progress, Gameplay, Solution
 * and PlayerPrefs directly.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using Xunit;
using static Game;

/// <summary>One test a job (jobs.md 1 to 17), played through the player's typed commands.</summary>
public class JobTests
{
    [Fact]
    public void StartLoadsPrefsAndLevelsAndShowsTheMenu()
    {
        // The seed runs after the wipe and before the player starts, so the 7 below can only have
        // been read from PlayerPrefs at start.
        GamePlayer player = Start(() => PlayerPrefs.SetInt("totalHints", 7));
        string screen = player.Screen();
        Assert.StartsWith("== Menu ==", screen);
        foreach (string label in new[] { "Classic", "Survival", "How to Play", "Settings", "Rate Us" })
        {
            Assert.NotNull(Line(screen, label));
        }
        Assert.Equal(7, Progress.totalHints);
        Solution.getLevelSolution(135);
        Assert.Equal("tile_1x1", Solution.LevelSolution[0]);
    }

    [Fact]
    public void MenuButtonsOpenTheirScreens()
    {
        GamePlayer player = Start();
        Assert.StartsWith("== LevelSelection ==", player.Do("click Classic"));
        Assert.StartsWith("== HowtoPlay ==", player.Do("click Back", "click How to Play"));
        Assert.StartsWith("== Settings ==", player.Do("click Back", "click Settings"));
        Assert.StartsWith("== 3x3 ==", player.Do("click Back", "click Survival"));
        Assert.True(Gameplay.survivalMode);
        // Give Up takes survival back to the menu, as the survival fact checks, so Rate Us is
        // clicked there; Printed captures the console, where the store link appears as an OpenURL
        // line.
        player.Do("click Give Up");
        Assert.Contains("OpenURL market://details?id=", Printed(() => player.Do("click Rate Us")));
    }

    /// <summary>
    /// Easy depends on tutComplete, Medium on level 10 and Hard on level 50. With tutComplete, 10
    /// and 49 done, Hard stays shut; with only 50 done, Hard opens while Easy stays shut.
    /// </summary>
    [Fact]
    public void LevelSelectionOpensEachSetWhenTheOneBeforeIsDone()
    {
        string screen = Start().Do("click Classic");
        Assert.Equal("Tutorial [button]", Line(screen, "Tutorial"));
        Assert.EndsWith("disabled", Line(screen, "Easy"));
        Assert.EndsWith("disabled", Line(screen, "Medium"));
        Assert.EndsWith("disabled", Line(screen, "Hard"));

        screen = Start(() => { PlayerPrefs.SetInt("tutComplete", 1); Completed(10, 49); }).Do("click Classic");
        Assert.Equal("Easy [button]", Line(screen, "Easy"));
        Assert.Equal("Medium [button]", Line(screen, "Medium"));
        Assert.EndsWith("disabled", Line(screen, "Hard"));

        screen = Start(() => Completed(50)).Do("click Classic");
        Assert.EndsWith("disabled", Line(screen, "Easy"));
        Assert.Equal("Hard [button]", Line(screen, "Hard"));
        Assert.StartsWith("== Levels5x5 ==", Start(() => Completed(50)).Do("click Classic", "click Hard"));
    }

    [Fact]
    public void TutorialWalksThePathAndOpensEasy()
    {
        GamePlayer player = Start();
        string screen = player.Do("click Classic", "click Tutorial");
        Assert.NotNull(Line(screen, "Find the hidden path from the top-left tile to the bottom-right tile."));
        screen = player.Do("wait 5.1");
        Assert.NotNull(Line(screen, "Every path starts at the top-left tile. Tap it."));
        Assert.Equal("tile_3x3 [tile] rgba(0.35,0.35,0.35,1)", Line(screen, "tile_3x3"));
        // The path walked here is tile_1x1, tile_1x2, tile_1x3, tile_2x3, tile_3x3; tile_2x1 is a
        // wrong step, so it turns red and the warning shows, and the later right taps clear it.
        screen = player.Do("click tile_1x1", "click tile_2x1");
        Assert.Equal("tile_2x1 [tile] red", Line(screen, "tile_2x1"));
        Assert.NotNull(Line(screen, "Wrong tile. Try another one."));
        screen = player.Do("click tile_1x2", "click tile_1x3", "click tile_2x3", "click tile_3x3");
        Assert.NotNull(Line(screen, "Well done! The tutorial is complete and Easy is open."));
        Assert.Null(Line(screen, "Wrong tile. Try another one."));
        Assert.Equal(1, PlayerPrefs.GetInt("tutComplete"));
        Assert.Equal("Easy [button]", Line(player.Do("click Back"), "Easy"));
    }

    [Fact]
    public void LevelGridsShowTheirLevelsWithMarksAndOpenThem()
    {
        // Levels 1, 10, 11 and 50 are done, so each grid opens the level after a done one and
        // shuts the one after that: 2 open and 3 shut, 12 open and 13 shut, 51 open and 52 shut.
        GamePlayer player = Start(() => { PlayerPrefs.SetInt("tutComplete", 1); Completed(1, 10, 11, 50); });
        string screen = player.Do("click Classic", "click Easy");
        Assert.Equal(Enumerable.Range(1, 10).Select(n => n.ToString()), screen.Split('\n').Where(l => l.Contains("[levelBtn]")).Select(l => l.Split(' ')[0]));
        // The line after level 1's line is the indented complete mark cloned under its button,
        // picked out as level 1's index plus one.
        Assert.Equal("  complete(Clone) [complete]", screen.Split('\n')[screen.Split('\n').ToList().IndexOf(Line(screen, "1")) + 1]);
        Assert.Equal("2 [levelBtn]", Line(screen, "2"));
        Assert.EndsWith("disabled", Line(screen, "3"));

        screen = player.Do("click Back", "click Medium");
        Assert.Equal(16, screen.Split('\n').Count(l => l.Contains("[levelBtn]")));
        // Medium holds levels 11 to 50, 40 in all, at 16 a page: 16, 16 and 8, which makes 3
        // pages.
        Assert.Equal(3, screen.Split('\n').Count(l => l.Contains("[page]")));
        Assert.Equal("12 [levelBtn]", Line(screen, "12"));
        Assert.EndsWith("disabled", Line(screen, "13"));

        screen = player.Do("click Back", "click Hard");
        // Hard holds levels 51 to 135, 85 in all, so ceil(85/16) gives 6 pages, the first showing
        // 51 to 66.
        Assert.Equal(6, screen.Split('\n').Count(l => l.Contains("[page]")));
        Assert.Equal(Enumerable.Range(51, 16).Select(n => n.ToString()), screen.Split('\n').Where(l => l.Contains("[levelBtn]")).Select(l => l.Split(' ')[0]));
        Assert.EndsWith("disabled", Line(screen, "52"));

        screen = player.Do("click 51");
        Assert.StartsWith("== 5x5 ==", screen);
        Assert.Equal(25, screen.Split('\n').Count(l => l.Contains("[tile]")));
        Assert.NotNull(Line(screen, "Level 51"));
    }

    [Fact]
    public void DragsTurnThePagesAndHoldAtTheEnds()
    {
        GamePlayer player = Start(() => Completed(10, 50));
        player.Do("click Classic", "click Medium");
        // A -30 drag leaves the page in place while -100 turns one, and a drag past either end
        // holds. So -100, -100, -100 and then 100 end on page two, 27 to 42, where 42 is shut
        // because 41 isn't done.
        string screen = player.Do("drag -30");
        Assert.NotNull(Line(screen, "11"));
        screen = player.Do("drag 100");
        Assert.NotNull(Line(screen, "11"));
        screen = player.Do("drag -100");
        Assert.Null(Line(screen, "11"));
        Assert.NotNull(Line(screen, "27"));
        Assert.Equal("page(Clone) [page]", screen.Split('\n').Where(l => l.Contains("[page]")).ElementAt(1));
        screen = player.Do("drag -100", "drag -100");
        Assert.NotNull(Line(screen, "50"));
        Assert.Null(Line(screen, "42"));
        screen = player.Do("drag 100");
        Assert.Equal("42 [levelBtn] rgba(0.35,0.35,0.35,1) disabled", Line(screen, "42"));

        // Five -100 drags take Hard from its first page to its sixth, and the sixth drag holds,
        // leaving 131 to 135, since page six starts at 51 + 5 × 16 = 131.
        screen = player.Do("back", "click Hard", "drag -100", "drag -100", "drag -100", "drag -100", "drag -100", "drag -100");
        Assert.Equal(Enumerable.Range(131, 5).Select(n => n.ToString()), screen.Split('\n').Where(l => l.Contains("[levelBtn")).Select(l => l.Split(' ')[0]));
    }

    [Fact]
    public void PlayingALevelTurnsTilesAndCompletesIt()
    {
        GamePlayer player = Start(() => PlayerPrefs.SetInt("tutComplete", 1));
        string screen = player.Do("click Classic", "click Easy", "click 1");
        Assert.Equal(9, screen.Split('\n').Count(l => l.Contains("[tile]")));
        Solution.getLevelSolution(1);
        screen = player.Do("click " + Solution.LevelSolution[0]);
        Assert.Equal(Solution.LevelSolution[0] + " [tile] green disabled", Line(screen, Solution.LevelSolution[0]));
        // Solve taps the whole path, the already green first tile included. The finished level
        // shows Level Complete and Next, drops the Hint: 3 button and saves "1" as "true", which
        // opens 2 on the grid.
        screen = player.Solve(1);
        Assert.NotNull(Line(screen, "Level Complete!"));
        Assert.NotNull(Line(screen, "Next"));
        Assert.Null(Line(screen, "Hint: 3"));
        Assert.Equal("true", PlayerPrefs.GetString("1"));
        Assert.Equal("2 [levelBtn]", Line(player.Do("back"), "2"));

        // tile_3x3 straight after tile_1x1 is a wrong step: it turns a faint red,
        // rgba(1,0,0,0.25), and the level fails with Retry offered.
        screen = player.Do("click 1", "click tile_1x1", "click tile_3x3");
        Assert.Equal("tile_3x3 [tile] rgba(1,0,0,0.25) disabled", Line(screen, "tile_3x3"));
        Assert.NotNull(Line(screen, "Level Failed"));
        Assert.NotNull(Line(screen, "Retry"));

        screen = Start(() => Completed(10)).Do("click Classic", "click Medium", "click 11");
        Assert.Equal(16, screen.Split('\n').Count(l => l.Contains("[tile]")));
    }

    [Fact]
    public void QuitRetryAndNextGoWhereTheySay()
    {
        GamePlayer player = Start(() => PlayerPrefs.SetInt("tutComplete", 1));
        player.Do("click Classic", "click Easy", "click 1");
        Assert.StartsWith("== Levels3x3 ==", player.Do("click Quit"));
        Assert.Equal(1, Gameplay.currentLevel);
        player.Do("click 1", "click tile_1x1", "click tile_3x3");
        string screen = player.Do("click Retry");
        Assert.NotNull(Line(screen, "Level 1"));
        Assert.Equal("tile_1x1 [tile]", Line(screen, "tile_1x1"));
        player.Solve(1);
        screen = player.Do("click Next");
        Assert.StartsWith("== 3x3 ==", screen);
        Assert.NotNull(Line(screen, "Level 2"));
    }

    [Fact]
    public void AHintGreysTheNextTileAndIsSaved()
    {
        // Only tutComplete is seeded, so the hint count starts at the default, which the button
        // shows as 3.
        GamePlayer player = Start(() => PlayerPrefs.SetInt("tutComplete", 1));
        player.Do("click Classic", "click Easy", "click 1", "click tile_1x1");
        Solution.getLevelSolution(1);
        // A hint greys the path's second tile, the one after the tapped tile_1x1; pressing again
        // while it is greyed spends nothing, so the saved count stays 2.
        string screen = player.Do("click Hint: 3");
        Assert.Equal(Solution.LevelSolution[1] + " [tile] grey", Line(screen, Solution.LevelSolution[1]));
        Assert.NotNull(Line(screen, "Hint: 2"));
        Assert.Equal(2, PlayerPrefs.GetInt("totalHints"));
        player.Do("click Hint: 2");
        Assert.Equal(2, PlayerPrefs.GetInt("totalHints"));
    }

    [Fact]
    public void AFreeHintIsOfferedForAnAdWhenNoneAreLeft()
    {
        // With no hints left the button reads Free Hint and opens an ad prompt in place of the
        // board. No restores the board as it was, and Yes prints the rewarded-ad line and greys
        // the next tile of level 1's path.
        GamePlayer player = Start(() => PlayerPrefs.SetInt("totalHints", 0));
        player.Do("click Survival", "click tile_1x1");
        string screen = player.Do("click Free Hint");
        Assert.NotNull(Line(screen, "No hints left. Watch an ad for a free hint?"));
        Assert.NotNull(Line(screen, "Yes"));
        Assert.Null(Line(screen, "tile_1x1"));
        screen = player.Do("click No");
        Assert.Null(Line(screen, "Yes"));
        Assert.Equal("tile_1x1 [tile] green disabled", Line(screen, "tile_1x1"));
        player.Do("click Free Hint");
        Assert.Contains("Ad: rewardedVideo", Printed(() => screen = player.Do("click Yes")));
        Solution.getLevelSolution(1);
        Assert.Equal(Solution.LevelSolution[1] + " [tile] grey", Line(screen, Solution.LevelSolution[1]));
    }

    [Fact]
    public void TheTwentiethFinishedAttemptShowsAnInterstitialAndTheNineteenthDoesNot()
    {
        // From 18, the next fail is the 19th finished attempt and shows no ad; Retry and a second
        // fail make the 20th, which prints "Ad: video" and sets the count back to 0. A first tap
        // on tile_3x3 fails because paths start at tile_1x1.
        GamePlayer player = Start();
        player.Do("click Survival");
        Gameplay.adAttempts = 18;
        Assert.DoesNotContain("Ad:", Printed(() => player.Do("click tile_3x3")));
        Assert.Contains("Ad: video", Printed(() => player.Do("click Retry", "click tile_3x3")));
        Assert.Equal(0, Gameplay.adAttempts);
    }

    [Fact]
    public void SurvivalScoresAcrossLevelsAndEndsWithAMedal()
    {
        GamePlayer player = Start();
        string screen = player.Do("click Survival");
        Assert.NotNull(Line(screen, "High Score: 0"));
        Assert.NotNull(Line(screen, "Current Score: 0"));
        player.Solve(1);
        screen = player.Do("click Next");
        Assert.NotNull(Line(screen, "Current Score: 1"));
        Assert.NotNull(Line(screen, "Level 2"));
        // Failing level 2 at score 1 beats the high score of 0, so the end shows New High Score
        // and a participation medal, saves highscore 1 and resets the current score to 0.
        screen = player.Do("click tile_3x3");
        Assert.NotNull(Line(screen, "New High Score: 1"));
        Assert.NotNull(Line(screen, "medal(Clone) [participation]"));
        Assert.Equal(1, PlayerPrefs.GetInt("highscore"));
        Assert.Equal(0, Progress.currentscore);

        screen = player.Do("click Retry");
        Assert.NotNull(Line(screen, "High Score: 1"));
        player.Solve(1);
        player.Do("click Next");
        // This run also ends at score 1, by Give Up, which goes to the menu; 1 does not beat the
        // saved 1, so highscore stays 1.
        Assert.StartsWith("== Menu ==", player.Do("click Give Up"));
        Assert.Equal(1, PlayerPrefs.GetInt("highscore"));
        Assert.Equal(0, PlayerPrefs.GetInt("currentscore"));

        player.Do("click Survival");
        // Ten solved levels, each using the classic path of the same number, lead to a 4x4 board;
        // tapping tile_4x4 first fails it, and Retry restarts survival at level 1 on the 3x3
        // scene.
        for (int level = 1; level <= 10; level++)
        {
            player.Solve(level);
            player.Do("click Next");
        }
        screen = player.Do("click tile_4x4", "click Retry");
        Assert.StartsWith("== 3x3 ==", screen);
        Assert.NotNull(Line(screen, "Level 1"));
    }

    [Fact]
    public void SettingsMuteResetAndCredits()
    {
        GamePlayer player = Start(() => Completed(1));
        string screen = player.Do("click Settings");
        Assert.Equal("muteBtn [mute]", Line(screen, "muteBtn"));
        screen = player.Do("click muteBtn");
        Assert.Equal("muteBtn [unmute]", Line(screen, "muteBtn"));
        Assert.Equal(1, PlayerPrefs.GetInt("mute"));

        // While the reset prompt is up, Credits is hidden. No keeps progress, and Yes clears level
        // 1's entry to "" and mute to 0, in Progress as well as in PlayerPrefs, as the end of this
        // fact checks.
        screen = player.Do("click Reset");
        Assert.NotNull(Line(screen, "Reset all progress?"));
        Assert.Null(Line(screen, "Credits"));
        screen = player.Do("click No");
        Assert.Null(Line(screen, "Yes"));
        Assert.Equal("true", PlayerPrefs.GetString("1"));
        player.Do("click Reset", "click Yes");
        Assert.Equal("", PlayerPrefs.GetString("1"));
        Assert.Equal(0, PlayerPrefs.GetInt("mute"));

        Assert.StartsWith("== Credits ==", player.Do("click Credits"));
        Assert.StartsWith("== Settings ==", player.Do("click Back"));
        Assert.StartsWith("== Menu ==", player.Do("click Back"));
        Assert.False(Progress.mute);
        Assert.Equal("", Progress.LevelsCompleted[1]);
    }

    [Fact]
    public void CreditsAndHowToPlayShowTheirTexts()
    {
        GamePlayer player = Start();
        string screen = player.Do("click Settings", "click Credits");
        Assert.NotNull(Line(screen, "Developed by"));
        Assert.NotNull(Line(screen, "Music by"));
        Assert.StartsWith("== Settings ==", player.Do("click Back"));
        screen = player.Do("click Back", "click How to Play");
        Assert.Contains("no diagonal moves", screen);
        Assert.StartsWith("== tutorial ==", player.Do("click Tutorial"));
        Assert.StartsWith("== LevelSelection ==", player.Do("click Back"));
    }

    [Fact]
    public void TheBackKeyGoesWhereButtonsUpdateSends()
    {
        // The back key follows one map: LevelSelection, Settings, How to Play and survival go to
        // the menu, a level goes to its grid, a grid to LevelSelection, Credits to Settings, and
        // the menu stays put.
        GamePlayer player = Start(() => { PlayerPrefs.SetInt("tutComplete", 1); Completed(10, 50); });
        Assert.StartsWith("== Menu ==", player.Do("click Classic", "back"));
        Assert.StartsWith("== Levels3x3 ==", player.Do("click Classic", "click Easy", "click 1", "back"));
        Assert.StartsWith("== LevelSelection ==", player.Do("back"));
        Assert.StartsWith("== Levels4x4 ==", player.Do("click Medium", "click 11", "back"));
        Assert.StartsWith("== LevelSelection ==", player.Do("back", "click Hard", "back"));
        Assert.StartsWith("== Levels5x5 ==", player.Do("click Hard", "click 51", "back"));
        Assert.StartsWith("== Settings ==", player.Do("click Back", "click Back", "click Settings", "click Credits", "back"));
        Assert.StartsWith("== Menu ==", player.Do("back"));
        Assert.StartsWith("== Menu ==", player.Do("click How to Play", "back"));
        Assert.StartsWith("== Menu ==", player.Do("click Survival", "back"));
        Assert.StartsWith("== Menu ==", player.Do("back"));
    }

    [Fact]
    public void ProgressComesBackOnASecondRun()
    {
        GamePlayer player = Start(() => PlayerPrefs.SetInt("tutComplete", 1));
        player.Do("click Classic", "click Easy", "click 1");
        player.Solve(1);
        player.Do("click Next", "click Hint: 3", "click Quit", "back", "back", "click Settings", "click muteBtn", "click Back", "click Survival");
        player.Solve(1);
        player.Do("click Next", "click Give Up");

        // The first run saved level 1, 2 hints, mute and a high score of 1. These statics are
        // cleared by hand and GamePlayer.Start is called without Game.Start, which would wipe the
        // prefs, so each value below must come back from PlayerPrefs.
        Progress.LevelsCompleted = new string[150];
        Progress.totalHints = Progress.highscore = 0;
        Progress.mute = Progress.tutComplete = false;
        string screen = new GamePlayer().Start();
        Assert.StartsWith("== Menu ==", screen);
        Assert.Equal("true", Progress.LevelsCompleted[1]);
        Assert.Equal(2, Progress.totalHints);
        Assert.Equal(1, Progress.highscore);
        Assert.True(Progress.mute);
        Assert.True(Progress.tutComplete);
    }

    [Fact]
    public void EventSystemCheckerAddsAnEventSystemOnlyWhereNoneIs()
    {
        // LoadScene only records the name, and SceneManager.ApplyLoad builds the scene at the end
        // of PlayerLoop.RunFrame, so the short wait is what builds it before the draw order is
        // read.
        GamePlayer player = Start();
        foreach (string scene in new[] { "Menu", "LevelSelection", "Settings", "Credits", "HowtoPlay", "3x3", "tutorial" })
        {
            SceneManager.LoadScene(scene);
            player.Do("wait 0.02");
            Assert.Single(EventSystem.DrawOrder().Where(g => g.GetComponent<EventSystem>() != null));
        }
        // This scene brings its own EventSystem, so finding just one after the load shows that
        // EventSystemChecker adds none where one exists.
        SceneManager.builders["Own"] = () =>
        {
            new GameObject("EventSystem").AddComponent<EventSystem>();
            new GameObject("ScriptHolder").AddComponent<EventSystemChecker>();
        };
        SceneManager.LoadScene("Own");
        player.Do("wait 0.02");
        Assert.Single(EventSystem.DrawOrder().Where(g => g.GetComponent<EventSystem>() != null));
    }
}
