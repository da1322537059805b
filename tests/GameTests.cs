/*
 * xUnit tests that play the game through Host's text commands and match substrings of the returned
 * state line. They cover the round timer, pause, level completion, game over, unlocking, score
 * carry-over and sharing.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The game's static state lives on between tests, as in Unity, so they stay in one class (run
// one at a time), each from a fresh run that starts on level 1.
public class GameTests
{
    public GameTests()
    {
        // Clears saved prefs and ad counters, so no test sees unlocks, a score or interstitials
        // from an earlier one.
        PlayerPrefs.values.Clear();
        AdsManager.heyzap = AdsManager.leadbolt = 0;
        Host.Load(1);
    }

    /// <summary>
    /// Runs the commands in order and returns only the state after the last one.
    /// </summary>
    static string Run(params string[] commands)
    {
        var state = "";
        foreach (var command in commands)
            state = Host.Run(command);
        return state;
    }

    [Fact]
    public void RoundStartResetsWhatTheLastRoundLeft()
    {
        // Forest health 50 ends the round. The test then lowers sleepTimeout and reloads to check
        // that the new round restores both healths, sleepTimeout, timeScale and the GUI.
        Run("forest 50", "frame", "frame");
        Screen.sleepTimeout = 0;
        Host.Load(1);
        Assert.Equal((100, 1000), (GUIScript.predatorHealth, GUIScript.jungleHealth));
        Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
        Assert.Contains("timeScale=1 paused=False shown=pauseButton,player,camera,healthBar,text ", Host.State());
    }

    [Fact]
    public void EveryFrameLogsBothHealths()
    {
        // Output goes to a StringWriter while the frame runs and is restored before asserting.
        var console = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        Run("forest 500", "frame");
        Console.SetOut(console);
        // Both lines are written in this order in the same frame, with no text between them.
        Assert.Contains("Predator Health100" + Environment.NewLine + "Forest Health500", output.ToString());
    }

    [Fact]
    public void RoundTimerEndsTheGameAfter59Seconds()
    {
        // 58.9 s is still inside the round. Adding 0.2 makes 59.1 s, which passes 59 and ends it.
        Assert.Contains("timeScale=1", Run("frame 58.9"));
        Assert.Contains("timeScale=0 paused=True shown=gameOverDialog,pauseButton,camera,healthBar,text ", Run("frame 0.2"));
    }

    [Fact]
    public void EscapePausesAndThePauseButtonResumes()
    {
        // Escape counts one frame later. Pausing hides the HUD, shows the pause menu and asks for
        // one Heyzap interstitial.
        Assert.Contains("timeScale=0 paused=True shown=pauseMenu,camera label=Score:0 unlocked= score=0 heyzap=1", Run("escape", "frame"));
        Assert.Contains("timeScale=1 paused=False shown=pauseButton,player,healthBar,text ", Run("click TogglePause"));
    }

    [Fact]
    public void LevelCompleteSavesTheScoreAndShowsOneInterstitial()
    {
        // All three enemies are deactivated before the frames run, so the level completes. The
        // saved score is 40, taken from the set score.
        var state = Run("score 40", "kill", "kill", "kill", "frame", "frame", "frame");
        Assert.Contains("timeScale=0 paused=False shown=levelCompleteMenu,pauseButton,camera ", state);
        Assert.Contains("score=40 heyzap=0 leadbolt=1", state);
    }

    [Fact]
    public void GameOverBelow100ForestHealthShowsOneInterstitial()
    {
        var state = Run("forest 99", "frame", "frame", "frame");
        Assert.Contains("timeScale=0 paused=False shown=gameOverDialog,pauseButton,camera,text ", state);
        // EndsWith works because leadbolt is the last field of the state line.
        Assert.EndsWith("leadbolt=1", state);
    }

    [Fact]
    public void RestartReloadsTheLevelBeingPlayed()
    {
        // Restart is clicked on level 2, after losing there, and must reload level 2 rather than
        // level 1.
        Run("click SecondLevel", "forest 50", "frame", "frame", "frame", "click Restart");
        Assert.Contains("level=2:2ndLastScene timeScale=1 paused=False", Run("frame"));
    }

    [Fact]
    public void MenuLoadsLevel0()
    {
        Assert.Contains("level=0:menu timeScale=1", Run("escape", "frame", "click MenuClicked"));
    }

    [Fact]
    public void NextLevelButtonsUnlockAndLoadTheirScenes()
    {
        // Each load brings three new enemies, so every pass clears its own level before clicking
        // that level's button.
        foreach (var (button, level) in new[] { ("SecondLevel", "2:2ndLastScene"), ("ThirdLevel", "3:3rdlast scene"),
            ("FourthLevel", "4:4rthLastScene"), ("FifthLevel", "5:5thLastScene") })
            Assert.Contains($"level={level} timeScale=1 paused=False",
                Run("kill", "kill", "kill", "frame", "frame", "click " + button, "frame"));
        Assert.Contains("unlocked=2,3,4,5", Host.State());
    }

    [Fact]
    public void ScoreLabelStartsFromTheSavedScore()
    {
        // The static score is set before loading, yet the label still starts at 0. Later the label
        // shows the saved 40, not the 99 set after saving.
        ScoreManager.score = 5;
        Host.Load(1);
        Assert.Contains("label=Score:0", Run("frame"));
        Run("score 40", "kill", "kill", "kill", "frame", "frame", "score 99", "click SecondLevel");
        Assert.Contains("label=Score:40", Run("frame"));
    }

    [Fact]
    public void ShareHandsTitleAndUrlToTheAndroidPlugin()
    {
        // The share command yields two Java calls: the plugin's instance(), then ShareOnClick with
        // title and URL joined by an escaped newline.
        Assert.StartsWith("java: com.myplugin.test.ShareClass.instance()\njava: com.myplugin.test.ShareClass.ShareOnClick(Forest\\nhttps://example.org)\n",
            Run("share Forest https://example.org"));
    }

    [Fact]
    public void EscapeIsIgnoredOnceTheLevelIsCompleteOrTheGameIsOver()
    {
        // After completion or game over, escape must neither pause nor show a Heyzap interstitial.
        Assert.Contains("shown=levelCompleteMenu,pauseButton,camera label=Score:0 unlocked= score=0 heyzap=0",
            Run("kill", "kill", "kill", "frame", "escape", "frame"));
        Host.Load(1);
        Assert.Contains("shown=gameOverDialog,pauseButton,camera,text label=Score:0 unlocked= score=0 heyzap=0",
            Run("forest 50", "frame", "escape", "frame"));
    }

    [Fact]
    public void LevelIsNotCompleteWhileAnEnemyIsActive()
    {
        // One enemy is still active, so the round goes on.
        Assert.Contains("timeScale=1 paused=False shown=pauseButton,player,camera,healthBar,text ", Run("kill", "kill", "frame", "frame"));
    }
}
