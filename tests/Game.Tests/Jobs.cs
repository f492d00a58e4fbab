/*
 * Plays the booted game end to end through GameDriver, with the same commands the console player
 * takes. Each test then checks panel fields, the captured log, PlayerPrefs counters, the
 * leaderboard and the prefs file. All tests share one game process, so scores, counters and files
 * left by one test are seen by the next. Most tests therefore begin with Start or Play, which
 * return to the main menu.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using AGUnityEngine;
using AGUnityEngine.UI;
using LeaderboardUtility;
using SynoRel.observable;
using Xunit;
using static GameDriver;

/// <summary>
/// One test a job, driving the booted game through its panels. They run in name order: Job01
/// sees the board before any score is posted, and Job07 lists the two that Job05 posts.
/// </summary>
[TestCaseOrderer("ByName", "Game.Tests")]
public class Jobs
{
    /// <summary>
    /// Casts the highscore list to its sequence and copies its rows. Each row is a map from a field
    /// name, such as nameText or scoreText, to the value shown.
    /// </summary>
    private static List<MutableMap<string, object>> HighscoreRows()
    {
        return ((UISequence<ScoreRow>)Panel("HighscoreScreen")["highscoreList"]).rows.ToList<MutableMap<string, object>>();
    }

    [Fact]
    public void Job01_Boot()
    {
        Assert.Contains("Entering: MainMenu", bootLog);
        Assert.Contains("showBannerAd", bootLog);
        Assert.Contains("Music: event:/RegularLoop", bootLog);
        Assert.Equal(7, UIController.instance.attachedPanels.Count);
        Assert.True(Showing("MainMenuUI"));
        Assert.Equal("1.0", Panel("MainMenuUI")["verText"]);

        // Logged in: the board answers, and before any post it is blank and has no personal best.
        bool loaded = false;
        // The assert on the next line needs onSuccess to have run its callback before returning.
        LeaderboardGetSet.Load().onSuccess(scores => loaded = true);
        Assert.True(loaded);
        Run("tap highscoreButton");
        Assert.Equal(20, HighscoreRows().Count(row => (string)row["nameText"] == ""));
        Assert.Equal("Unavailable", Panel("HighscoreScreen")["myScoreText"]);

        // A second Main or state controller destroys itself and leaves the first in charge.
        Main main = Main.instance;
        new UnityEngine.GameObject("Main").AddComponent<Main>();
        new UnityEngine.GameObject("Controller").AddComponent<MainGameStateController>();
        Assert.Same(main, Main.instance);
    }

    [Fact]
    public void Job02_TutorialThenGame()
    {
        Start();
        // The counter is read first, so whatever earlier tests left does not matter; entering a
        // game must add exactly one.
        int games = PlayerPrefsWrapper.GetGameCounter();
        Run("tap playButton");
        Assert.True(Showing("TutorialUI"));
        Run("tap backPanel");
        Assert.False(Showing("TutorialUI"));
        Assert.True(Showing("GameUI"));
        Assert.Equal("0", Panel("GameUI")["scoreText"]);
        Assert.Equal(1f, ((SliderElement)Panel("GameUI")["climaxSlider"]).value);
        Assert.Equal(games + 1, PlayerPrefsWrapper.GetGameCounter());
    }

    [Fact]
    public void Job03_Play()
    {
        // Seeds Unity's random state so the draws in this run repeat, and the logged rest values
        // below stay the same.
        UnityEngine.Random.InitState(3);
        GameManager manager = Play();
        SliderElement stamina = (SliderElement)Panel("GameUI")["climaxSlider"];
        // A 0.4 s wait is 20 frames at 50 a second. Holding that long must dive and lower stamina,
        // and releasing for as long must raise it again.
        Run("hold", "wait 0.4");
        Assert.True(Logged("Neymar dives"));
        float low = stamina.value;
        Assert.True(low < 1);
        Run("release", "wait 0.4");
        Assert.True(stamina.value > low);

        // Dive just before each peek and through it. The second turn rests less: the score has
        // raised the difficulty.
        foreach (string rest in new[] { "rests 2.00s", "rests 1." })
        {
            Clear();
            // Until gives up after 3000 frames, a minute of game time, and the assert then fails.
            Assert.True(Until(() => Logged("Referee turns")));
            // Holding 0.8 s after the turn starts keeps Neymar diving through the peek, so the
            // peek is logged with no loss.
            Run("wait 0.8", "hold");
            Assert.True(Until(() => Logged("Referee looks away")));
            Run("release");
            Assert.True(Logged("Referee peeks"));
            // The first turn must log exactly 2.00s. The second only needs to begin with "1.", so
            // any rest from 1 s up to under 2 s passes.
            Assert.True(Logged(rest));
            Assert.False(manager.lost);
        }
        Assert.True(manager.score > 10);

        // The touch stays down, so the dive must end on its own, logging "Neymar stands" before
        // the release.
        Run("hold", "wait 0.1");
        Clear();
        Assert.True(Until(() => Logged("Neymar stands")));
        Assert.False(manager.diving);
        Run("release");
    }

    [Fact]
    public void Job04_Caught()
    {
        // After the reset the first game counts 1 and the second counts 2, and only the second
        // must log showVideoAd.
        PlayerPrefsWrapper.ResetGameCounter();
        for (int game = 1; game <= 2; game++)
        {
            GameManager manager = Play();
            // A score of 12.5 is set directly, and the result screen must show 12.
            manager.score = 12.5f;
            Assert.True(Until(() => manager.lost));
            Assert.True(Logged("Neymar is caught"));
            // The result screen must appear between 1.9 s and 2.1 s after the catch: waits of 95
            // and then 10 frames.
            Run("wait 1.9");
            Assert.False(Showing("ResultUI"));
            Run("wait 0.2");
            Assert.True(Showing("ResultUI"));
            Assert.Equal(12, Panel("ResultUI")["scoreText"]);
            Assert.Equal(game == 2, Logged("showVideoAd"));
        }
    }

    [Fact]
    public void Job05_Submit()
    {
        foreach (string name in new[] { "Ann", "" })
        {
            // The second game enters an empty name, and the board check below expects it posted as
            // Guest with 25.
            Play().score = name == "Ann" ? 40 : 25;
            Caught();
            // Both posts are on the board afterwards, so typing a name and leaving by home is what
            // submits the score.
            Run("type nameInput " + name, "tap homeButton");
            Assert.True(Showing("MainMenuUI"));
        }
        List<Score> board = null;
        LeaderboardGetSet.Load().onSuccess(scores => board = scores);
        Assert.Contains(board, score => score.name == "Ann" && score.score == 40);
        Assert.Contains(board, score => score.name == "Guest" && score.score == 25);
    }

    [Fact]
    public void Job06_Continue()
    {
        // With this game's own count the counter reaches at least 2, so the interstitial shows.
        PlayerPrefsWrapper.IncrementGameCounter();
        Play().score = 30;
        Caught();
        Clear();
        // Continuing must play a video ad. At 0.9 s the result screen is still up, and by 1.1 s
        // play resumes with the score kept at 30.
        Run("tap continueButton");
        Assert.True(Logged("showVideoAd"));
        Run("wait 0.9");
        Assert.True(Showing("ResultUI"));
        Run("wait 0.2");
        Assert.True(Showing("GameUI"));
        Assert.Equal(30, DungeonGameState.instance.gameMain.manager.score);
        Assert.Equal("30", Panel("GameUI")["scoreText"]);
    }

    [Fact]
    public void Job07_Highscores()
    {
        Start();
        Run("tap highscoreButton");
        List<MutableMap<string, object>> rows = HighscoreRows();
        Assert.Equal(20, rows.Count);
        // Job05's posts lead the board, Ann's 40 before Guest's 25. The third row is blank with
        // score "0", and row scores are strings while myScoreText holds the number 40.
        Assert.Equal(new object[] { "Ann", "Guest", "" }, rows.Take(3).Select(row => row["nameText"]));
        Assert.Equal(new object[] { "40", "25", "0" }, rows.Take(3).Select(row => row["scoreText"]));
        Assert.Equal(40, Panel("HighscoreScreen")["myScoreText"]);
        Run("tap backButton");
        Assert.True(Showing("MainMenuUI"));

        // From the tutorial state, asking for the highscores throws InvalidOperationException.
        MainGameStateController.instance.gotoTutorial();
        Assert.Throws<InvalidOperationException>(() => MainGameStateController.instance.gotoHighscores());
    }

    [Fact]
    public void Job08_LeaveGame()
    {
        Play();
        Assert.True(Until(() => Logged("Referee turns")));
        // Play begins with a cleared log, so no peek may be logged at all after leaving during the
        // referee's turn.
        Run("tap backButton", "wait 3");
        Assert.True(Showing("MainMenuUI"));
        Assert.False(Logged("Referee peeks"));

        GameManager manager = Play();
        Assert.True(Until(() => manager.lost));
        // After a loss, leaving within 3 s skips the result screen that would otherwise appear
        // about 2 s after the catch.
        Run("tap backButton", "wait 3");
        Assert.False(Showing("ResultUI"));
        Assert.True(Showing("MainMenuUI"));
    }

    [Fact]
    public void Job09_DevOptions()
    {
        GameManager manager = Play();
        Run("tap testButton");
        Assert.True(manager.paused);
        Assert.True(Showing("DevOptionScreen"));

        float cost = GameStandard.staminaCostPerSecond;
        float regen = GameStandard.staminaRegenPerSecond;
        float coin = GameStandard.coinPerSecond;
        float score = GameStandard.scorePerSecond;
        // Slider 0.5 gives half the starting stamina cost, and its valueText shows 0.5. The next
        // line expects 9 times the cost and valueText 9 for slider 3, and 4 times each other
        // setting for slider 2.
        Run("slide climaxPerSecond 0.5");
        Assert.Equal(cost * 0.5f, GameStandard.staminaCostPerSecond);
        Assert.Equal(0.5f, ((SliderElement)Panel("DevOptionScreen")["climaxPerSecond"])["valueText"]);
        Run("slide climaxPerSecond 3", "slide climaxDecay 2", "slide coinPerSecond 2", "slide scorePerSecond 2", "slide diffModifier 2");
        Assert.Equal(cost * 9, GameStandard.staminaCostPerSecond);
        Assert.Equal(9f, ((SliderElement)Panel("DevOptionScreen")["climaxPerSecond"])["valueText"]);
        Assert.Equal(new[] { regen * 4, coin * 4, score * 4, 4f },
            new[] { GameStandard.staminaRegenPerSecond, GameStandard.coinPerSecond, GameStandard.scorePerSecond, MathFap.climbSpeedModifier });
        Run("toggle deathOnClimax on", "toggle deathOnTurnOff on");
        Assert.True(GameStandard.deathOnClimax && GameStandard.deathOnTurnOff);

        // Every slider goes back to 1 and both toggles off before leaving; GameStandard's settings
        // are shared by every later test.
        Run("slide climaxPerSecond 1", "slide climaxDecay 1", "slide coinPerSecond 1", "slide scorePerSecond 1", "slide diffModifier 1",
            "toggle deathOnClimax off", "toggle deathOnTurnOff off", "tap backButton");
        Assert.False(Showing("DevOptionScreen"));
        Assert.True(Showing("GameUI"));
        Assert.False(manager.paused);
    }

    [Fact]
    public void Job10_TestScreen()
    {
        Start();
        // Sets the counter to exactly 2, the count at which Job06 expects the interstitial to
        // show.
        PlayerPrefsWrapper.ResetGameCounter();
        PlayerPrefsWrapper.IncrementGameCounter();
        PlayerPrefsWrapper.IncrementGameCounter();
        Run("tap testButton");
        Assert.True(Showing("TestScreen"));
        Run("tap showInterstitial");
        Assert.True(Logged("showVideoAd"));
        Run("tap backButton");
        Assert.True(Showing("MainMenuUI"));
    }

    [Fact]
    public void Job11_Pause()
    {
        Start();
        // The file is deleted first, so the check below reads only what pausing wrote. The rated
        // flag must appear as the tab-separated line RATED, int, 1.
        File.Delete("PlayerPrefs.txt");
        PlayerPrefsWrapper.SetRated();
        Run("pause");
        Assert.True(Logged("App paused"));
        Assert.Contains("RATED\tint\t1", File.ReadAllText("PlayerPrefs.txt"));
        Run("resume");
        Assert.True(Logged("App unpaused"));
    }
}
