/*
 * Drives the example's scenes with the same command lines that Game.Do reads (click OBJECT METHOD
 * [ARG], key, wait) and checks the results: which objects are shown, which scene is loaded,
 * PlayerPrefs values and the logged output. Each test starts on a named scene and plays through
 * that scene's buttons in order. A wait of N seconds is N / 0.02 frames, so each timed scene
 * change is checked once just before its delay and once just after it.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    [Fact]
    public void SplashLoadsTheNextSceneThenRemovesItself()
    {
        Play.Start("SplashScreen");
        // 0.1 s is 5 frames. By then the splash has moved on to the menu, and its own object must
        // be gone.
        Play.Do("wait 0.1");
        Assert.Equal("MainMenu", Play.Scene);
        Assert.Null(Play.Find("SplashScreen"));
    }

    [Fact]
    public void MainMenuSoundClickExitBoxAndNextScene()
    {
        Play.Start("MainMenu");
        Play.Do("click MainMenuCanvas Sound");
        Assert.Equal(0, PlayerPrefs.GetInt("sound"));
        Assert.True(AudioListener.pause);
        // A new run sets AudioListener.pause back to false and reloads PlayerPrefs from the file.
        // No frame runs before the next assert, so pause being true again has to come from a
        // script's Awake at load, reading the saved sound setting.
        Game.Start("MainMenu");
        Assert.True(AudioListener.pause);
        Assert.True(Play.Shown("soundOn"));
        // A key is down for one frame only. The first Escape opens Exit_box and the second closes
        // it.
        Play.Do("key Escape");
        Assert.True(Play.Shown("Exit_box"));
        Play.Do("key Escape");
        Assert.False(Play.Shown("Exit_box"));
        Play.Do("click GUISounds ButtonClicked");
        Assert.Contains("AudioSource.Play: ButtonClick", Play.Output.ToString());
        Play.Do("click MainMenuCanvas ExitYes");
        Assert.False(PlayerPrefs.HasKey("sound"));
        Assert.True(Engine.quit);
        // Quitting only sets Engine.quit, and a click still runs its frame afterwards, so the
        // scene change still happens.
        Play.Do("click MainMenuCanvas GoToNextScene");
        Assert.Equal("VehicleSelection", Play.Scene);
    }

    [Fact]
    public void ShopWrapsBuysResetsAndSavesOnLeaving()
    {
        Play.Start("VehicleSelection");
        // Going back from Vehicle1 wraps to Vehicle5. The two Next clicks then go 5, 1, 2.
        Play.Do("click Shop Prev_Vehicle");
        Assert.True(Play.Shown("Vehicle5"));
        Play.Do("click Shop Next_Vehicle", "click Shop Next_Vehicle");
        Assert.True(Play.Shown("Vehicle2"));
        Assert.False(Play.Shown("Vehicle1"));
        Play.Do("click Shop GetFreeCoins", "click Shop BuyThisItem");
        Assert.Equal(1, PlayerPrefs.GetInt("Truck2Avialable"));
        Assert.Equal("9700", Play.Text("Coins"));
        Assert.False(Play.Shown("ShopFeatures"));
        Play.Do("click Shop ResetAll", "click Shop Next_Vehicle", "click Shop BuyThisItem");
        Assert.Equal(0, PlayerPrefs.GetInt("Truck3Avialable"));
        Assert.Equal("0", Play.Text("Coins"));
        Assert.Equal("500", Play.Text("Price"));
        Play.Do("click Shop GoToNextScene");
        Assert.Equal(0, PlayerPrefs.GetInt("Truck2Avialable"));
        Assert.Equal("GameLiveMenu", Play.Scene);
    }

    [Fact]
    public void GameMenuPanelsCycleMusicLinksAndHome()
    {
        Play.Start("GameLiveMenu");
        Play.Do("click GameMenu Buttons play");
        Assert.True(Play.Shown("CycleSelection"));
        Assert.True(Play.Shown("Advertis_LevelSelect1"));
        Play.Do("click GameMenu Buttons CycleBlue");
        Assert.True(Play.Shown("LevelSelection"));
        // CycleBlue stores 2 and CycleRed stores 1 in the static GameMenu.Cycle.
        Assert.Equal(2, GameMenu.Cycle);
        Play.Do("click GameMenu Buttons back", "click GameMenu Buttons CycleRed");
        Assert.Equal(1, GameMenu.Cycle);
        // Each Escape steps back one panel: from LevelSelection to MenuPenal, then to ExitPenal.
        Play.Do("key Escape");
        Assert.True(Play.Shown("MenuPenal"));
        Assert.False(Play.Shown("LevelSelection"));
        Play.Do("key Escape");
        Assert.True(Play.Shown("ExitPenal"));
        Play.Do("key Escape", "click GameMenu Exit");
        Assert.True(Play.Shown("ExitPenal"));
        Play.Do("click GameMenu Buttons no");
        Assert.True(Play.Shown("MenuPenal"));
        Play.Do("click GameMenu RateUs", "click GameMenu More", "click GameMenu OpenUrl 3", "click GameMenu Share");
        string output = Play.Output.ToString();
        // Splitting on the store link and subtracting one counts how often it appears. There are
        // three: RateUs, More and OpenUrl 3.
        Assert.Equal(3, output.Split("OpenURL: https://play.google.com/store/apps/").Length - 1);
        Assert.Contains("com.example.farm.animal.transporter", output);
        Assert.Contains("Share: ", output);
        Play.Do("click GameMenu Buttons music", "click GameMenu Buttons yes");
        Assert.True(Engine.quit);
        Game.Start("GameLiveMenu");
        // One frame, so the menu's scripts get Start. The pause that the new run reset is set
        // again by then.
        Play.Do("wait 0.02");
        Assert.True(AudioListener.pause);
        Assert.True(Play.Shown("musicOff"));
        Play.Do("click GameMenu Buttons Home");
        Assert.Equal("GameMenu", Play.Scene);
        // Home goes to the loading scene, which returns to GameLiveMenu after about a second (55
        // frames here).
        Play.Do("wait 1.1");
        Assert.Equal("GameLiveMenu", Play.Scene);
    }

    [Fact]
    public void LevelSelectorPagesAndLevelselectionLoadsThatLevel()
    {
        Play.Start("GameLiveMenu");
        // The 0.02 s wait lets the LevelSelection scripts wake and start, since they only run once
        // their panel is shown. PrevPanel on the first panel wraps to the second.
        Play.Do("click GameMenu Buttons CycleRed", "wait 0.02", "click LevelSelection PrevPanel");
        Assert.True(Play.Shown("LevelPanel2"));
        Assert.False(Play.Shown("LevelPanel1"));
        Play.Do("click LevelSelection NextPanel");
        Assert.True(Play.Shown("LevelPanel1"));
        // "5" is converted to the method's int argument. After 1.9 s (95 frames) the Loading panel
        // is up, and 0.2 s more passes the load. Start5 is the fifth start point, at z 4000.
        Play.Do("click GameMenu Levelselection 5", "wait 1.9");
        Assert.True(Play.Shown("Loading"));
        Play.Do("wait 0.2");
        Assert.Equal("GamePlay", Play.Scene);
        Assert.True(Play.Shown("Start5"));
    }

    [Fact]
    public void LevelButtonsOpenUpToTheUnlockedLevel()
    {
        Play.Start("GameLiveMenu");
        // This is set before the frame in which the newly shown LevelSelection scripts wake and
        // start.
        PlayerPrefs.SetInt("levels", 6);
        Play.Do("click GameMenu Buttons CycleRed", "wait 0.02");
        for (int i = 1; i <= 6; i++)
        {
            Assert.True(Play.Find("Level" + i).GetComponent<Button>().interactable);
        }
        // With every level unlocked, no exception may be logged.
        Assert.DoesNotContain("Error:", Play.Output.ToString());
        Play.Start("GameLiveMenu");
        PlayerPrefs.SetInt("levels", 2);
        Play.Do("click GameMenu Buttons CycleRed", "wait 0.02");
        for (int i = 1; i <= 6; i++)
        {
            // A stored value of 2 opens Level1 to Level3, one more button than the value, and
            // Level4 to Level6 stay locked.
            Assert.Equal(i <= 3, Play.Find("Level" + i).GetComponent<Button>().interactable);
        }
    }

    [Fact]
    public void LoadingScreenGoesOnToTheMenuAfterASecond()
    {
        Play.Start("GameMenu");
        // 0.9 s is 45 frames, still short of the one-second switch. The next 0.2 s (10 frames)
        // crosses it.
        Play.Do("wait 0.9");
        Assert.Equal("GameMenu", Play.Scene);
        Play.Do("wait 0.2");
        Assert.Equal("GameLiveMenu", Play.Scene);
    }
}
