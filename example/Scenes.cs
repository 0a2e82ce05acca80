// The example's scenes: the build list, and each scene's objects built in code as the editor would
// have placed them, with the links the scripts' public fields need. Art is left out.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static partial class Game
{
    /// <summary>
    /// Six levels means six level buttons in the menu and six start and end points on the race
    /// track.
    /// </summary>
    const int Levels = 6;

    /// <summary>
    /// Position in this array is the build index, from SplashScreen at 0 to GameMenu at 5, and the
    /// name is what Game.Start and Application.LoadLevel(string) look up. Each build delegate runs
    /// during a load, after the previous scene's objects are removed, and every GameObject it
    /// creates joins the scene through its constructor.
    /// </summary>
    public static readonly (string name, Action build)[] BuildList =
    {
        ("SplashScreen", Splash),
        ("MainMenu", MainMenu),
        ("VehicleSelection", Shop),
        ("GameLiveMenu", LiveMenu),
        ("GamePlay", Race),
        ("GameMenu", Loading),
    };

    /// <summary>
    /// A null parent makes a root object. Passing active false hides the object and, through
    /// activeInHierarchy, all of its children, so their scripts get no Awake, Start or Update until
    /// it is shown.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, bool active = true)
    {
        GameObject o = new GameObject(name);
        o.transform.parent = parent?.transform;
        o.SetActive(active);
        return o;
    }

    /// <summary>
    /// Names are numbered from 1: Make("Vehicle", 5, o) gives Vehicle1 to Vehicle5.
    /// </summary>
    static GameObject[] Make(string name, int count, GameObject parent, bool active = true)
    {
        GameObject[] list = new GameObject[count];
        for (int i = 0; i < count; i++)
        {
            list[i] = Make(name + (i + 1), parent, active);
        }
        return list;
    }

    static void Sounds()
    {
        // Built in both menu scenes. Clicking its script is expected to log "AudioSource.Play:
        // ButtonClick", using the clip's name set here.
        GameObject o = Make("GUISounds");
        o.AddComponent<AudioSource>();
        o.AddComponent<GUISounds>().ButtonClick = new AudioClip { name = "ButtonClick" };
    }

    static void Splash()
    {
        GameObject o = Make("SplashScreen");
        o.AddComponent<SplashScreen>().loadingSlider = Make("LoadingSlider", o).AddComponent<Slider>();
    }

    static void MainMenu()
    {
        GameObject o = Make("MainMenuCanvas");
        MainMenuCanvasScript menu = o.AddComponent<MainMenuCanvasScript>();
        menu.MainMenuPanel = Make("MainMenuPanel", o);
        menu.LoadingPanel = Make("LoadingPanel", o);
        menu.Exit_box = Make("Exit_box", o);
        menu.soundOn = Make("soundOn", o);
        menu.soundOff = Make("soundOff", o);
        Sounds();
    }

    static void Shop()
    {
        GameObject o = Make("Shop");
        VehicleSelection shop = o.AddComponent<VehicleSelection>();
        // Five vehicles and five stat images are created, and all of them start active.
        shop.Vehicles = Make("Vehicle", 5, o);
        shop.StatsImg = Make("StatsImg", 5, o);
        shop.ShopFeatures = Make("ShopFeatures", o);
        // Price sits under ShopFeatures, so hiding ShopFeatures hides Price too.
        shop.Price = Make("Price", shop.ShopFeatures).AddComponent<Text>();
        shop.Coins = Make("Coins", o).AddComponent<Text>();
    }

    static void LiveMenu()
    {
        GameObject o = Make("GameMenu");
        GameMenu menu = o.AddComponent<GameMenu>();
        menu.MenuPenal = Make("MenuPenal", o);
        // Only MenuPenal and the music buttons start shown; the other panels start hidden.
        menu.LevelSelection = Make("LevelSelection", o, false);
        menu.ExitPenal = Make("ExitPenal", o, false);
        menu.Loading = Make("Loading", o, false);
        menu.CycleSelection = Make("CycleSelection", o, false);
        menu.musicOn = Make("musicOn", o);
        menu.musicOff = Make("musicOff", o);
        // The camera points are root objects at x 0, 10 and 20.
        menu.CamPos1 = Make("CamPos1");
        menu.CamPos2 = Make("CamPos2");
        menu.CamPos2.transform.position = new Vector3(10, 0, 0);
        menu.CamPos3 = Make("CamPos3");
        menu.CamPos3.transform.position = new Vector3(20, 0, 0);
        menu.cam1 = Make("cam1");
        // cam1 follows CamPos1 at first. With 0.02 s frames it closes a tenth of the remaining gap
        // each frame, since 5 × 0.02 = 0.1.
        menu.cam1.AddComponent<RMCSmoothFollow>().target = menu.CamPos1.transform;
        menu.Adverisement = Make("Adverisement", 8, o, false);
        menu.Advertis_LevelSelect = Make("Advertis_LevelSelect", 8, o, false);
        // Both scripts sit on the LevelSelection panel, which starts hidden. So they get Awake and
        // Start only in the first frame after the panel is shown.
        LevelSelection levels = menu.LevelSelection.AddComponent<LevelSelection>();
        LevelSelector selector = menu.LevelSelection.AddComponent<LevelSelector>();
        selector.Panels = Make("LevelPanel", 2, menu.LevelSelection, false);
        levels.LevelsToUnlock = new List<GameObject>();
        for (int i = 0; i < Levels; i++)
        {
            // Integer division spreads the buttons over the two panels. i from 0 to 2 gives panel
            // 0 and i from 3 to 5 gives panel 1, so Level1 to Level3 sit on LevelPanel1 and Level4
            // to Level6 on LevelPanel2.
            GameObject button = Make("Level" + (i + 1), selector.Panels[i * 2 / Levels]);
            // Every level button starts locked.
            button.AddComponent<Button>().interactable = false;
            levels.LevelsToUnlock.Add(button);
        }
        Sounds();
    }

    static void Race()
    {
        GameObject o = Make("GamePlay");
        GamePlay play = o.AddComponent<GamePlay>();
        Level2Enable level = o.AddComponent<Level2Enable>();
        // The pause, fail and complete panels start hidden; HUD, controller and the ad panel start
        // shown.
        play.GamePause = Make("GamePause", o, false);
        play.GameFailed = Make("GameFailed", o, false);
        play.GameFailed1 = Make("GameFailed1", o, false);
        play.GameComplete = Make("GameComplete", o, false);
        play.TimeupFail = Make("TimeupFail", o, false);
        play.HUD = Make("HUD", o);
        play.controller = Make("controller", o);
        play.text = Make("Clock", play.HUD).AddComponent<Text>();
        play.text2 = Make("Countdown", o).AddComponent<Text>();
        play.Advetisement_Panel = Make("Advetisement_Panel", o);
        play.Adverisement = Make("Adverisement", 8, play.Advetisement_Panel, false);
        level.LevelStart = Make("LevelStart");
        level.LevelEnd = Make("LevelEnd");
        for (int i = 0; i < Levels; i++)
        {
            // Start points are 1000 apart along z, and each end lies 900 past its start: level 3
            // starts at z 2000 and ends at 2900. All of them start hidden.
            Make("Start" + (i + 1), level.LevelStart, false).transform.position = new Vector3(0, 0, 1000 * i);
            GameObject end = Make("End" + (i + 1), level.LevelEnd, false);
            end.transform.position = new Vector3(0, 0, 1000 * i + 900);
            // Each end is tagged EndPoint and has a Collider, so a trigger command between it and
            // the player passes both sides a non-null Collider.
            end.tag = "EndPoint";
            end.AddComponent<Collider>();
        }
        level.Player = Make("Player");
        // The player's script field, like both opponents' fields below, points at the GamePlay
        // object.
        level.Player.AddComponent<Player>().script = o;
        level.Player.AddComponent<Collider>();
        play.CycleRed = Make("CycleRed", level.Player);
        play.CycleBlue = Make("CycleBlue", level.Player);
        level.PSystem = Make("PSystem", null, false);
        play.opp1 = Opponent("Opponent1");
        play.opp1.AddComponent<OpponentsScript>().script = o;
        play.opp2 = Opponent("Opponent2");
        play.opp2.AddComponent<Opponent2>().script = o;
        play.StartGate = Make("StartGate");
        play.StartGate.tag = "StartGate";
        // The start gate's Animator starts disabled.
        play.StartGate.AddComponent<Animator>().enabled = false;
    }

    static GameObject Opponent(string name)
    {
        GameObject o = Make(name);
        // The tag equals the name, so FindGameObjectWithTag("Opponent1") finds this object while
        // it's active. Its mover starts disabled.
        o.tag = name;
        o.AddComponent<hoMove>().enabled = false;
        o.AddComponent<Collider>();
        return o;
    }

    static void Loading()
    {
        GameObject o = Make("LoadingLevel");
        o.AddComponent<LoadingLevel>().loadingSlider = Make("LoadingSlider", o).AddComponent<Slider>();
    }
}
