/*
 * Drives whole runs of the game through PlayerTest's console commands and checks scoring, game
 * over, the timer, the tutorial, pause, settings, back navigation and the wrong-direction arrows.
 * Each test issues taps, swipes and waits through Do, then reads shown texts by object name and
 * game statics such as GlobalData.score. Free and Toward read the Manage direction flags, so a
 * swipe from Free scores and one from Toward loses. Every test starts from the fresh player that
 * PlayerTest's constructor boots.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameplayTests : PlayerTest
{
    /// <summary>
    /// Counts active arrows whose parent object has the given name; after a scoring swipe the new
    /// arrows appear under ArrowsB, so the two names tell the old round from the new one.
    /// </summary>
    static int ArrowsShown(string root)
    {
        return Engine.Objects.Count(o => o.activeInHierarchy && o.GetComponent<Arrow>() != null && o.transform.parent.gameObject.name == root);
    }

    [Fact]
    public void ASwipeWhereNoArrowPointsScoresAndShowsNewArrows()
    {
        StartRun();
        Assert.True(ArrowsShown("ArrowsA") > 0);

        Do("swipe " + Free());

        Assert.Equal(1, GlobalData.score);
        Assert.Equal("1", TextOf("Score"));
        Assert.Equal(0, ArrowsShown("ArrowsA"));
        Assert.Equal(Difficulty.noOfArrow, ArrowsShown("ArrowsB"));
    }

    [Fact]
    public void GameOverShowsTheScoreAndCelebratesOnlyANewBest()
    {
        StartRun();
        // The first swipe scores 1 and the second points at an arrow, which ends the run and shows
        // "!OUCH" in the score text.
        Do("swipe " + Free(), "swipe " + Toward());
        Assert.Equal("!OUCH", TextOf("Score"));
        // The game-over panel comes only after a delay, which two seconds cover.
        Do("wait 2");

        Assert.NotNull(Find("GameOverPanel"));
        Assert.Equal("1", TextOf("GameOverScore"));
        // The fresh data folder holds no best yet, so a score of 1 is a new best: the title, the
        // cheer sound and the stored highScore all follow from that.
        Assert.Equal("BEST SCORE!", TextOf("GameOverTitle"));
        Assert.Contains("sound CheerSound", printed);
        Assert.Equal(1, PlayerPrefs.GetInt("highScore"));
        Assert.NotNull(GlobalData.faultyTex);

        // A second run scoring 0 does not beat the stored 1, so the plain title shows and the best
        // stays 1.
        PlayGame(0);
        Assert.Equal("GAME OVER!", TextOf("GameOverTitle"));
        Assert.Equal("0", TextOf("GameOverScore"));
        Assert.Equal("1", TextOf("BestScore"));
    }

    [Fact]
    public void AnEmptyTimerEndsTheRunWithTimeUp()
    {
        StartRun();
        Do("swipe " + Free());
        // Waits in tenths of a second, at most 100 times, so the timer gets up to ten seconds to
        // run out; the loop ends as soon as the text changes.
        for (int i = 0; i < 100 && TextOf("Score") != "!TIME UP"; i++) Do("wait .1");

        Assert.Equal("!TIME UP", TextOf("Score"));
        Assert.NotNull(Find("Ouch"));
        Do("wait 2");
        Assert.NotNull(Find("GameOverPanel"));
    }

    [Fact]
    public void OnlyTheFirstRunEverIsATutorialWhereAWrongSwipeDoesNotEndIt()
    {
        // A fresh data folder makes this the first run ever, so the tutorial is on.
        Do("tap Play", "wait 1");
        Assert.True(Tutorial.isInTutorial);
        Assert.NotNull(Find("HideTutorial"));

        // In the tutorial a swipe toward an arrow is forgiven, so no game over follows.
        Do("swipe " + Toward(), "wait 2");
        Assert.False(GlobalData.isGameOver);
        Assert.Null(Find("GameOverPanel"));

        // Once the tutorial is hidden, the same wrong swipe ends the run.
        Do("tap HideTutorial", "wait 1", "swipe " + Toward(), "wait 2");
        Assert.NotNull(Find("GameOverPanel"));
        Do("tap Play", "wait 1");
        Assert.False(Tutorial.isInTutorial);
        Assert.Null(Find("HideTutorial"));

        // Opening Help from the settings turns the tutorial back on and leaves the Help page.
        Do("tap Pause", "tap Home", "tap Settings", "wait 1", "tap Help", "wait 1");
        Assert.True(Tutorial.isInTutorial);
        Assert.NotNull(Find("HideTutorial"));
        Assert.Null(Find("Help"));
    }

    [Fact]
    public void PauseStopsTheTimerAndResumeGoesOn()
    {
        StartRun();
        Do("swipe " + Free(), "wait 1", "tap Pause");
        float fill = Manage.timeLoader.fillAmount;
        Assert.NotNull(Find("PauseMenu"));

        // While paused the fill must not move; after Resume it must drop below the value read at
        // pause.
        Do("wait 2");
        Assert.Equal(fill, Manage.timeLoader.fillAmount);

        Do("tap Resume");
        Assert.Null(Find("PauseMenu"));
        Assert.True(Manage.timeLoader.fillAmount < fill);
    }

    [Fact]
    public void HomeReturnsToTheMenu()
    {
        StartRun();
        Do("tap Pause", "tap Home");

        Assert.NotNull(Find("MenuPanel"));
        Assert.Null(Find("GamePlayBar"));
        // Time.deltaTime is the frame step times timeScale, so leaving the scale changed would
        // slow or stop every later frame.
        Assert.Equal(1, Time.timeScale);
        Assert.False(GlobalData.isInGamePlay);
    }

    [Fact]
    public void FourArrowsPassByThemselvesAfterASecond()
    {
        // Set before Play so the first round has four arrows; with every direction taken Free
        // gives null, no swipe can score, and the round passes by itself for a point.
        Difficulty.noOfArrow = 4;
        Do("tap Play", "wait .5");
        Assert.Equal(4, ArrowsShown("ArrowsA"));

        Do("wait 1");
        Assert.Equal(1, GlobalData.score);
        Assert.Equal(0, ArrowsShown("ArrowsA"));
        Assert.True(ArrowsShown("ArrowsB") > 0);
    }

    [Fact]
    public void FourArrowsStillPassByThemselvesAfterARunLostOnThem()
    {
        // The first run is played out so the next one is past the tutorial.
        PlayGame(0);
        Difficulty.noOfArrow = 4;
        // With four arrows, "swipe up" points at one and loses; the next Play must still give four
        // arrows that pass by themselves.
        Do("tap Play", "swipe up", "wait 2", "tap Play", "wait .5");
        Assert.Equal(4, ArrowsShown("ArrowsA"));

        Do("wait 1");
        Assert.Equal(1, GlobalData.score);
        Assert.Equal(0, ArrowsShown("ArrowsA"));
    }

    [Fact]
    public void ToggleMusicFlipsTheLabelAndSilencesTheSoundsAfterARestartToo()
    {
        Do("tap Settings", "wait 1");
        Assert.Equal("MUSIC [ON]", TextOf("MusicLabel"));

        Do("tap ToggleMusic");
        Assert.Equal("MUSIC [OFF]", TextOf("MusicLabel"));
        // Cleared so only sounds from the Back tap can match below.
        printed.Clear();
        Do("tap Back", "wait 1");
        Assert.DoesNotContain(printed, line => line.StartsWith("sound"));

        // Restart keeps the data folder, so the OFF setting is still stored; toggling again turns
        // it ON and the button sound plays.
        Restart();
        Do("tap Settings", "wait 1", "tap ToggleMusic");
        Assert.Equal("MUSIC [ON]", TextOf("MusicLabel"));
        Assert.Contains("sound ButtonSound", printed);
    }

    [Fact]
    public void BackReturnsToTheLastPanelsAndTheBackKeyAsksBeforeQuitting()
    {
        // Back while the menu is still sliding away.
        Do("tap Settings", "wait .5", "tap Back", "wait 1.5");
        Assert.NotNull(Find("Play"));
        Assert.Null(Find("Help"));

        Do("tap Settings", "wait 1");
        Assert.Null(Find("Play"));
        Assert.NotNull(Find("Help"));

        Do("tap Back", "wait 1");
        Assert.NotNull(Find("Play"));
        Assert.Null(Find("Help"));

        // The device back key on the menu asks for confirmation; Submit confirms and the engine
        // prints "quit".
        Do("back");
        Assert.Equal("EXIT", TextOf("Title"));
        Assert.Equal("Are you sure you want to exit from game?", TextOf("Message"));
        Do("tap Submit");
        Assert.Contains("quit", printed);
    }

    [Fact]
    public void WrongDirectionTimeComesOneTimeInWrongDirectionFrequencyAndTurnsXArrowsOutOfY()
    {
        StartRun();
        var arrows = Manage.rootArrowObjects[0].GetComponent<Arrows>();
        // Both checks are private, so they are reached through reflection.
        var isItWrongDirectionTime = typeof(Arrows).GetMethod("IsItWrongDirectionTime", BindingFlags.Instance | BindingFlags.NonPublic);
        var trueXTimesOutOfYTimes = typeof(Arrows).GetMethod("TrueXTimesOutOfYTimes", BindingFlags.Instance | BindingFlags.NonPublic);

        // Each runs 4000 times; about one in four true gives near 1000, and the range allows 150
        // either way.
        int times = Enumerable.Range(0, 4000).Count(i => (bool)isItWrongDirectionTime.Invoke(arrows, null));
        int turned = Enumerable.Range(0, 4000).Count(i => (bool)trueXTimesOutOfYTimes.Invoke(arrows, new object[] { 1, 4 }));

        Assert.InRange(times, 850, 1150);
        Assert.InRange(turned, 850, 1150);
    }

    [Fact]
    public void AnArrowTurnsTheWrongWayInTheRoundThatTurnsIt()
    {
        StartRun();
        // A frequency of 1 makes every round one that may turn arrows.
        GlobalData.wrongDirectionFrequency = 1;
        int turned = 0;
        // A round of four arrows passes after a second; a swipe right in the half second after
        // it would end the run.
        while (GlobalData.score < 6 && GlobalData.isInGamePlay)
        {
            // Free is null while all four arrows show; then waiting lets the round pass by itself.
            Do(Free() == null ? "wait 2" : "swipe " + Free());
            foreach (var arrow in Engine.Objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Arrow>()).Where(a => a != null))
            {
                // After each command no arrow may still carry the trigger, and an arrow whose sign
                // differs from its name has been turned.
                Assert.False(arrow.triggerToShowWrongDirection);
                if (arrow.arrowSign.ToString() != arrow.name) turned++;
            }
        }
        // Reaching 6 shows that no turned arrow ended the run early.
        Assert.Equal(6, GlobalData.score);
        Assert.NotEqual(0, turned);
    }
}
