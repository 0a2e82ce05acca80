/*
 * Checks the ad counters kept in PlayerPrefs, the clock's format, and the defaults used when no
 * sound or music key exists.
 */
using UnityEngine;
using Xunit;

public class RuleTests
{
    [Fact]
    public void AdRotationsWrapAfterEight()
    {
        Play.Start("GameLiveMenu");
        // Nine rounds leave each counter at 1, so it wraps after eight.
        for (int i = 0; i < 9; i++)
        {
            Play.Do("click GameMenu Exit", "click GameMenu Buttons play");
        }
        Assert.True(Play.Shown("Adverisement1"));
        Assert.False(Play.Shown("Adverisement8"));
        Assert.Equal(1, PlayerPrefs.GetInt("advertisment_No"));
        Assert.True(Play.Shown("Advertis_LevelSelect1"));
        Assert.Equal(1, PlayerPrefs.GetInt("advertis_LevelSelect_No"));
        Play.Start("GamePlay");
        Play.Do("wait 3.5");
        for (int i = 0; i < 9; i++)
        {
            Play.Do("click GamePlay Pause", "click GamePlay Resume");
        }
        Assert.True(Play.Find("Adverisement1").activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("advertisment_Dialogs_No"));
    }

    [Fact]
    public void ClockShowsMinutesAndSecondsRoundedUp()
    {
        Play.Start("GamePlay");
        Play.Do("wait 3.5");
        // 125.01 s less a 0.02-s step is about 124.99 s, rounded up to 125 s, shown as 2:05.
        Play.Find("GamePlay").GetComponent<GamePlay>().timer = 125.01f;
        Play.Do("wait 0.02");
        Assert.Equal("2:05", Play.Text("Clock"));
    }

    [Fact]
    public void MissingSoundOrMusicKeyCountsAsOn()
    {
        // The new prefs file has no sound key, so MainMenu stores 1.
        Play.Start("MainMenu");
        Assert.Equal(1, PlayerPrefs.GetInt("sound"));
        Assert.True(Play.Shown("soundOff"));
        Play.Start("GameLiveMenu");
        Play.Do("wait 0.02");
        Assert.True(Play.Shown("musicOn"));
        Assert.False(Play.Shown("musicOff"));
        Play.Start("GamePlay");
        // GamePlay unpauses audio within one short step.
        AudioListener.pause = true;
        Play.Do("wait 0.02");
        Assert.False(AudioListener.pause);
    }
}
