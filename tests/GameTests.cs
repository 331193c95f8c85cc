/*
 * Plays the Game scene level by level through typed commands. It checks the level's objects, the
 * story pause, the countdown, failing, completing and unlocking, the pause panel, the tutorial and
 * the start screen. Level writes the level and unlock preferences after Fresh.Start and before the
 * scene opens.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameTests
{
    /// <summary>The Game scene on level n, with levels up to unlocked open.</summary>
    public static System.IO.StringWriter Level(int n, int unlocked, params string[] commands)
    {
        var log = Fresh.Start();
        Preferences.Instance.Level = n;
        Preferences.Instance.LevelUnlock = unlocked;
        Play.Open("Game", commands);
        return log;
    }

    [Fact]
    public void LevelLoadShowsTheLevelAndStoryPausedUntilCloseObjectiveWithTheLevelsParts()
    {
        for (int n = 1; n <= 11; n++)
        {
            Level(n, n, "wait 0.1");
            for (int other = 1; other <= 11; other++)
            {
                Assert.Equal(other == n, Play.Active("Level" + other));
                Assert.Equal(other == n, Play.Active("Story" + other));
            }
            Assert.Equal(0, Time.timeScale);
            Assert.Equal(n == 2 || n == 7, Play.Active("Truck"));
            Assert.Equal(n < 7, Play.Active("StopPart1") && Play.Active("StopPart2"));
            var car = Engine.Find("PlayerCar").transform;
            Assert.Same(car, Play.Get<RCCCarCamera>("MainCamera").playerCar);
            Assert.Equal("(0.00, 2.00, -6.00)", Engine.Find("MainCamera").transform.position.ToString());
            Play.Do("press Close");
            Assert.False(Play.Active("Story" + n));
            Assert.Equal(1, Time.timeScale);
        }
    }

    [Fact]
    public void TimerCountsDownTurnsRedAndRunningOutFails()
    {
        Level(3, 3, "press Close", "wait 1");
        var timer = Play.Get<Text>("Timer");
        // The readings 01:58 after 1 s and 00:08 after 111 s differ by the 110 s waited; the
        // failure comes between 111 and 120 s of play.
        Assert.Equal("01:58", timer.text);
        Assert.Equal(Color.white, timer.color);
        Play.Do("wait 110");
        Assert.Equal("00:08", timer.text);
        Assert.Equal(Color.red, timer.color);
        Assert.False(Play.Active("LevelFailed"));
        Play.Do("wait 9");
        Assert.True(Play.Active("LevelFailed"));
        Assert.False(Play.Get<AudioSource>("Music").isPlaying);
    }

    [Fact]
    public void HittingTheTrafficCarFails()
    {
        Level(3, 3, "press Close", "touch PlayerCar TrafficCar");
        Assert.True(Play.Active("LevelFailed"));
    }

    [Fact]
    public void P2CompletesTheLevelOnceAndUnlocksOnlyTheNextOne()
    {
        // P2 is touched twice and the traffic car after it, yet the completion log appears once
        // and no failure follows. The unlock goes from 2 to 3.
        var log = Level(2, 2, "press Close", "touch PlayerCar P2", "touch PlayerCar P2", "touch PlayerCar TrafficCar", "wait 4");
        Assert.True(Play.Active("LevelComplete"));
        Assert.False(Play.Active("LevelFailed"));
        Assert.Equal(3, Preferences.Instance.LevelUnlock);
        Assert.Single(Regex.Matches(log.ToString(), "Complete Game 2 Complete"));
        Assert.Equal(0, Time.timeScale);

        // With 5 already unlocked, completing level 2 leaves LevelUnlock at 5 rather than lowering
        // it to 3.
        Level(2, 5, "press Close", "touch PlayerCar P2", "wait 4");
        Assert.True(Play.Active("LevelComplete"));
        Assert.Equal(5, Preferences.Instance.LevelUnlock);

        // 118 s plus the 4 s after P2 is past the 120 s by which the countdown has failed, so
        // completing first must stop that failure.
        Level(2, 2, "press Close", "wait 118", "touch PlayerCar P2", "wait 4");
        Assert.True(Play.Active("LevelComplete"));
        Assert.False(Play.Active("LevelFailed"));
    }

    [Fact]
    public void OnLevel11CompletingShowsGameCompleteAndOverOrTarrenFail()
    {
        Level(11, 11, "press Close", "touch PlayerCar P2", "wait 3");
        Assert.True(Play.Active("GameComplete"));
        // Next stays hidden on the last level.
        Assert.False(Play.Active("Next"));
        foreach (var name in new[] { "Over", "Tarren" })
        {
            Level(11, 11, "press Close", "touch PlayerCar " + name);
            Assert.True(Play.Active("LevelFailed"));
            // Over and Tarren fail only on level 11; on level 10 the same contact leaves
            // LevelFailed hidden.
            Level(10, 10, "press Close", "touch PlayerCar " + name);
            Assert.False(Play.Active("LevelFailed"));
        }
    }

    [Fact]
    public void PauseResumeRetryMenuAndNextLevel()
    {
        Level(3, 3, "press Close", "press Pause");
        Assert.True(Play.Active("PausePanel"));
        Assert.True(AudioListener.pause);
        Assert.Equal(new float[] { 0, 0 }, new[] { AudioListener.volume, Time.timeScale });
        Play.Do("press Resume");
        Assert.False(Play.Active("PausePanel"));
        Assert.False(AudioListener.pause);
        Assert.Equal(new float[] { 1, 1 }, new[] { AudioListener.volume, Time.timeScale });

        // Retry reloads scene index 2 and brings back the story for the same level. Next then
        // moves Level from 3 to 4, and Menu loads index 1.
        Play.Do("wait 1", "press Retry");
        Assert.Equal(2, Application.loadedLevel);
        Assert.True(Play.Active("Story3"));

        Play.Do("press Close", "touch PlayerCar P2", "wait 4", "press Next");
        Assert.Equal(4, Preferences.Instance.Level);
        Assert.True(Play.Active("Level4"));

        Play.Do("press Menu");
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void TutorialsFiveStepsEndWithP2ShownAndTheLevelComplete()
    {
        Level(1, 1, "wait 0.1");
        Assert.False(Play.Active("P2"));
        string[] steps = { "MainPanel", "RacePanel", "LeftPanel", "RightPanel", "BackPanel" };
        int[] waits = { 1, 5, 5, 5, 3 };
        for (int i = 0; i < steps.Length; i++)
        {
            Assert.True(Play.Active("Instruction" + (i + 1)));
            // Each wait adds 0.1 s to the listed step time, giving the instruction room to close
            // before the check.
            Play.Do("press " + steps[i], "wait " + (waits[i] + 0.1));
            Assert.False(Play.Active("Instruction" + (i + 1)));
        }
        Assert.True(Play.Active("P2"));
        Play.Do("wait 2.1");
        Assert.True(Play.Active("LevelComplete"));
    }

    [Fact]
    public void GameStartHoldsTimeUntilStart()
    {
        // Level 10 opens on the start screen, which holds time at 0 until Start; no Close is
        // pressed here.
        Level(10, 10, "wait 1");
        Assert.True(Play.Active("StartScreen"));
        Assert.Equal(0, Time.timeScale);
        Play.Do("press Start");
        Assert.False(Play.Active("StartScreen"));
        Assert.Equal(1, Time.timeScale);
    }
}
