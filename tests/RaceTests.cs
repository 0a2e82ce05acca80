/*
 * Drives the race scene with timed waits, trigger contacts, key presses and clicks, and checks the
 * countdown timing, who wins at End1, the time limit, pausing, and the buttons that reload or
 * leave the race. Every test starts from a fresh PlayerPrefs file.
 */
using UnityEngine;
using Xunit;

public class RaceTests
{
    [Fact]
    public void CountdownThenTheRaceRunsOnTheChosenCycle()
    {
        Play.Start("GamePlay");
        // Cycle is set before the first wait; the closing asserts tie cycle 2 to CycleBlue being
        // shown and CycleRed hidden.
        GameMenu.Cycle = 2;
        // The waits add up: 3 shows at 0.2 s, 2 at 1.2 s, 1 at 1.8 s and GO at 2.4 s, with the HUD
        // still hidden.
        Play.Do("wait 0.2");
        Assert.Equal("3", Play.Text("Countdown"));
        Play.Do("wait 1");
        Assert.Equal("2", Play.Text("Countdown"));
        Play.Do("wait 0.6");
        Assert.Equal("1", Play.Text("Countdown"));
        Play.Do("wait 0.6");
        Assert.Equal("GO", Play.Text("Countdown"));
        Assert.False(Play.Shown("HUD"));
        // By 3.2 s the race is running, and the clock goes from 3:00 to 2:59 one second later.
        Play.Do("wait 0.8");
        Assert.True(Play.Shown("HUD"));
        Assert.False(Play.Shown("Countdown"));
        Assert.True(Play.Find("Opponent1").GetComponent<hoMove>().enabled);
        Assert.True(Play.Find("Opponent2").GetComponent<hoMove>().enabled);
        Assert.True(Play.Find("StartGate").GetComponent<Animator>().enabled);
        Assert.Equal("3:00", Play.Text("Clock"));
        Play.Do("wait 1");
        Assert.Equal("2:59", Play.Text("Clock"));
        Assert.True(Play.Shown("CycleBlue"));
        Assert.False(Play.Shown("CycleRed"));
    }

    [Fact]
    public void PlayerFinishingFirstWins()
    {
        Play.Start("GamePlay");
        Play.Do("wait 3.5", "trigger Player End1");
        Assert.True(Play.Shown("PSystem"));
        // GameComplete is hidden 0.9 s after the player's finish and shown at 1.1 s, with levels
        // saved as 1. Time is stopped by 1.4 s.
        Play.Do("wait 0.5", "trigger Opponent1 End1", "wait 0.4");
        Assert.False(Play.Shown("GameComplete"));
        Play.Do("wait 0.2");
        Assert.True(Play.Shown("GameComplete"));
        Assert.Equal(1, PlayerPrefs.GetInt("levels"));
        Play.Do("wait 0.3");
        Assert.Equal(0f, Time.timeScale);
        Assert.False(Play.Shown("GameFailed"));
    }

    [Fact]
    public void Opponent1FinishingFirstFailsTheRace()
    {
        Play.Start("GamePlay");
        // After Opponent1 finishes first, the player's later contact does not win. GameFailed
        // shows while time still runs, and time stops by 1.4 s.
        Play.Do("wait 3.5", "trigger Opponent1 End1", "wait 0.5", "trigger Player End1", "wait 0.6");
        Assert.True(Play.Shown("GameFailed"));
        Assert.Equal(1f, Time.timeScale);
        Play.Do("wait 0.3");
        Assert.Equal(0f, Time.timeScale);
        Assert.False(Play.Shown("PSystem"));
        Assert.False(Play.Shown("GameComplete"));
    }

    [Fact]
    public void Opponent2FinishingFirstFailsTheRace()
    {
        Play.Start("GamePlay");
        // An Opponent2 win has its own panel, GameFailed1, and leaves levels at 0.
        Play.Do("wait 3.5", "trigger Opponent2 End1", "wait 0.5", "trigger Player End1", "wait 1.5");
        Assert.True(Play.Shown("GameFailed1"));
        Assert.False(Play.Shown("PSystem"));
        Assert.False(Play.Shown("GameComplete"));
        Assert.Equal(0, PlayerPrefs.GetInt("levels"));
    }

    [Fact]
    public void TimeUpShowsItsPanelAndStopsTime()
    {
        Play.Start("GamePlay");
        // 185 s outlasts the countdown plus three minutes. The clock is left showing 0:01.
        Play.Do("wait 185");
        Assert.True(Play.Shown("TimeupFail"));
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal("0:01", Play.Text("Clock"));
    }

    [Fact]
    public void PauseStopsTimeAndResumeReturns()
    {
        Play.Start("GamePlay");
        // Escape toggles the pause, and only this route shows Advetisement_Panel.
        Play.Do("wait 3.5", "key Escape");
        Assert.True(Play.Shown("GamePause"));
        Assert.True(Play.Shown("Advetisement_Panel"));
        Assert.Equal(0f, Time.timeScale);
        Assert.True(AudioListener.pause);
        Play.Do("key Escape");
        Assert.False(Play.Shown("GamePause"));
        Assert.Equal(1f, Time.timeScale);
        Assert.False(AudioListener.pause);
        Play.Do("click GamePlay pausenew");
        Assert.True(Play.Shown("GamePause"));
        Assert.False(Play.Shown("Advetisement_Panel"));
        Assert.Equal(0f, Time.timeScale);
        Play.Do("click GamePlay Resume");
        Assert.True(Play.Shown("HUD"));
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void RestartHomeAndNextLeaveTheRace()
    {
        Play.Start("GamePlay");
        GameObject race = Play.Find("GamePlay");
        // Scene changes need about 2 s, hence the 2.1-s waits. A restart is detected by a new
        // GamePlay object.
        Play.Do("wait 3.5", "click GamePlay Restart", "wait 2.1");
        Assert.Equal("GamePlay", Play.Scene);
        Assert.NotSame(race, Play.Find("GamePlay"));
        Play.Do("click GamePlay Home", "wait 2.1");
        Assert.Equal("GameLiveMenu", Play.Scene);
        // Next returns to the menu on LevelSelection instead of MenuPenal.
        Play.Do("click GameMenu Levelselection 1", "wait 2.1", "click GamePlay Next", "wait 0.02");
        Assert.Equal("GameLiveMenu", Play.Scene);
        Assert.True(Play.Shown("LevelSelection"));
        Assert.False(Play.Shown("MenuPenal"));
    }

    [Fact]
    public void LevelChosenInTheRaceIsTheOneThatLoads()
    {
        Play.Start("GamePlay");
        Play.Do("wait 3.5", "click GamePlay LevelSelection 3", "wait 2.1");
        Assert.Equal("GamePlay", Play.Scene);
        Assert.True(Play.Shown("Start3"));
        Assert.True(Play.Shown("End3"));
        Assert.Equal(Play.Find("Start3").transform.position, Play.Find("Player").transform.position);
    }
}
