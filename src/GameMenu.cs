/*
 * Runs the main menu scene. It switches between the menu, cycle, level and exit panels, moves the
 * following camera between three anchors, rotates promotion panels using counters kept in
 * PlayerPrefs, and applies the player's music choice. UI buttons call Buttons with a name,
 * Levelselection with a level number, or Exit. Escape steps back through the panels in Update. The
 * chosen cycle and level are left in the static Cycle and Level fields, which GamePlay and
 * Level2Enable read after the gameplay scene loads. GamePlay.isnext can make Start open straight
 * on level selection.
 */
using UnityEngine;
public class GameMenu : MonoBehaviour{
    public GameObject MenuPenal;
    public GameObject LevelSelection;
    public GameObject ExitPenal;
    public GameObject Loading;
    public GameObject CycleSelection;
    /// <summary>
    /// Static so the value survives the scene load. Level2Enable treats 0 as level 1 and uses Level
    /// - 1 as a child index.
    /// </summary>
    public static int Level = 0;
    public static string LevelName;
    public GameObject musicOn;
    public GameObject musicOff;
    int camPosInt = 0;
    public GameObject cam1;
    public GameObject CamPos1;
    public GameObject CamPos2;
    public GameObject CamPos3;
    bool isCamPos = false;
    /// <summary>
    /// 1 selects the red cycle and 2 the blue one; GamePlay turns a 0 into 1 before using it.
    /// </summary>
    public static int Cycle = 0;
    /// <summary>
    /// Any index from 0 to 7 can be shown, because the stored counter wraps at 8. Every entry is
    /// hidden before one is turned on.
    /// </summary>
    public GameObject[] Adverisement;
    public GameObject[] Advertis_LevelSelect;
	// Use this for initialization
    void Start()
    {
        // Time.timeScale carries across scene loads, so it is set back to 1 in case the previous
        // scene left it at 0.
        Time.timeScale = 1;
        print("Showing Banner at main menu screen...");
        AdsManager.ShowBanner();
        // Seeds both promotion counters and the music flag on first run, so later reads and
        // increments start from 0. For music, 0 means sound on and 1 means muted.
        if (!PlayerPrefs.HasKey("advertisment_No"))
        {
            PlayerPrefs.SetInt("advertisment_No", 0);
        }
        if (!PlayerPrefs.HasKey("advertis_LevelSelect_No"))
        {
            PlayerPrefs.SetInt("advertis_LevelSelect_No", 0);
        }        
        if (!PlayerPrefs.HasKey("music"))
        {
            print("no key");
            PlayerPrefs.SetInt("music", 0);
        }
        // GamePlay.Next sets isnext before loading a scene, so the player lands on level selection
        // with the camera at the third anchor. The flag is then cleared so a later plain visit
        // opens the main panel.
        if (GamePlay.isnext)
        {
            MenuPenal.SetActive(false);
            CycleSelection.SetActive(false);
            LevelSelection.SetActive(true);
            cam1.GetComponent<RMCSmoothFollow>().target = CamPos3.transform;
            ExitPenal.SetActive(false);
        }
        GamePlay.isnext = false;
        // Applies the saved music choice by pausing or unpausing the whole AudioListener and
        // showing the matching icon.
        if (PlayerPrefs.GetInt("music") == 0)
        {
            print("music on true..");
            musicOn.SetActive(true);
            musicOff.SetActive(false);
            AudioListener.pause = false;
        }
        else
        {
            musicOn.SetActive(false);
            musicOff.SetActive(true);
            AudioListener.pause = true;

        }
	}
	
	// Update is called once per frame
    void Update()
    {
        // Reapplied every frame so the screen does not dim while the menu is open.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        // Escape steps back one level: level selection returns to the main menu and the first
        // camera anchor, the main menu opens the exit panel, and the exit panel returns to the
        // main menu. Only the first matching panel is handled per press.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (LevelSelection.activeSelf)
            {
                MenuPenal.SetActive(true);
                cam1.SetActive(true);
                LevelSelection.SetActive(false);
                ExitPenal.SetActive(false);
                cam1.GetComponent<RMCSmoothFollow>().target = CamPos1.transform;
                print("showing startapp here....");
               
            }
            else if (MenuPenal.activeSelf)
            {
                // Shows the next promotion panel in rotation. For example, a stored 7 shows entry
                // 7, becomes 8 and is reset to 0, so the next visit shows entry 0.
                for (int i = 0; i < Adverisement.Length; i++)
                {
                    Adverisement[i].SetActive(false);
                }
                Adverisement[PlayerPrefs.GetInt("advertisment_No")].SetActive(true);
                PlayerPrefs.SetInt("advertisment_No", PlayerPrefs.GetInt("advertisment_No") + 1);
                if (PlayerPrefs.GetInt("advertisment_No") == 8)
                {
                    PlayerPrefs.SetInt("advertisment_No", 0);
                }
                MenuPenal.SetActive(false);
                LevelSelection.SetActive(false);
                ExitPenal.SetActive(true);
            }
            else if (ExitPenal.activeSelf)
            {
                MenuPenal.SetActive(true);
                LevelSelection.SetActive(false);
                ExitPenal.SetActive(false);
            }
        }
	}
    /// <summary>
    /// Stores the chosen number in the static Level and shows the loading panel and spinner. After
    /// two seconds, LoadLevel opens the scene named in LoadLevelName, so that key must be written
    /// before the delayed call runs.
    /// </summary>
    public void Levelselection(int LevelNum)
    {
        print("Showing Admob interstitial at level select button to game play...");
        AdsManager.ShowAdmobInterstitial();
		showLoadingLevels();
        Loading.SetActive(true);
        Level = LevelNum;
        PlayerPrefs.SetString("LoadLevelName", "GamePlay");
		Invoke("LoadLevel",2);
        
    }
    public void RateUs()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.modern.city.bicycle.racing.mania");
    }
    public void More()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
    }

    /// <summary>
    /// Numbers 1 to 8 each open one store page; any other value, including 0 or a negative, opens
    /// the publisher's page.
    /// </summary>
    public void OpenUrl(int url)
    {
        if (url == 1)
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.jungle.woodcargo.transporter3d");
        }
        else if (url == 2)
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.extreme.city.parking.mania");
        }
        else if (url == 3)
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.farm.animal.transporter");
        }
        else if (url == 4)
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.impossible.tracks.car.driving");
        }
        else if (url == 5)
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.jetski.racing.simulator");
        }
        else if (url == 6)
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.city.stunt.bike.racing.rider");
        }
        else if (url == 7)
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.offroad.mountain.woodcargo.truck.simulator");
        }
        else if (url == 8)
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.extreme.airplane.flight.simulator");
        }
        else
        {
            Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
        }
    }

    public void Share()
    {
        SocialNetworks.ShareURL("Modern City Bicycle Racing Mania", "https://play.google.com/store/apps/details?id=com.example.modern.city.bicycle.racing.mania");
    }
    /// <summary>
    /// Same as the Escape path from the main menu, so it advances the promotion counter.
    /// Buttons("exit") only switches panels.
    /// </summary>
    public void Exit()
    {
        for (int i = 0; i < Adverisement.Length; i++)
        {
            Adverisement[i].SetActive(false);
        }
        Adverisement[PlayerPrefs.GetInt("advertisment_No")].SetActive(true);
        PlayerPrefs.SetInt("advertisment_No", PlayerPrefs.GetInt("advertisment_No") + 1);
        if (PlayerPrefs.GetInt("advertisment_No") == 8)
        {
            PlayerPrefs.SetInt("advertisment_No", 0);
        }
        MenuPenal.SetActive(false);
        LevelSelection.SetActive(false);
        ExitPenal.SetActive(true);
    }
    /// <summary>
    /// Dispatches on the name set on the UI button. The tests are separate ifs, but every name is
    /// distinct, so one call runs at most one branch.
    /// </summary>
    public void Buttons(string buttonName)
    {
        // Hides the banner, advances the level-select promotion counter in the same 0 to 7 cycle,
        // and moves to cycle selection with the camera on the second anchor.
        if (buttonName == "play")
        {
            print("hiding banner at main menu play button.....");
            AdsManager.HideBanner();
            for (int i = 0; i < Advertis_LevelSelect.Length; i++)
            {
                Advertis_LevelSelect[i].SetActive(false);
            }
            Advertis_LevelSelect[PlayerPrefs.GetInt("advertis_LevelSelect_No")].SetActive(true);
            PlayerPrefs.SetInt("advertis_LevelSelect_No", PlayerPrefs.GetInt("advertis_LevelSelect_No") + 1);
            if (PlayerPrefs.GetInt("advertis_LevelSelect_No") == 8)
            {
                PlayerPrefs.SetInt("advertis_LevelSelect_No", 0);
            }
            
            MenuPenal.SetActive(false);
            CycleSelection.SetActive(true);
            LevelSelection.SetActive(false);
            cam1.GetComponent<RMCSmoothFollow>().target = CamPos2.transform;
            ExitPenal.SetActive(false);
           
        }
        // Either cycle button records the choice in Cycle and goes on to level selection at the
        // third anchor; blue is 2 and red is 1.
        if (buttonName == "CycleBlue")
        {
            print("Showing Banner at cycle blue select..");
            AdsManager.ShowBanner();
            MenuPenal.SetActive(false);
            CycleSelection.SetActive(false);
            LevelSelection.SetActive(true);
            cam1.GetComponent<RMCSmoothFollow>().target = CamPos3.transform;
            ExitPenal.SetActive(false);
            Cycle = 2;
            
        }
        if (buttonName == "CycleRed")
        {
            print("Showing Banner at cycle red  select..");
            AdsManager.ShowBanner();
            MenuPenal.SetActive(false);
            CycleSelection.SetActive(false);
            LevelSelection.SetActive(true);
            cam1.GetComponent<RMCSmoothFollow>().target = CamPos3.transform;
            ExitPenal.SetActive(false);
            Cycle = 1;
        }
        if (buttonName == "exit")
        {
            MenuPenal.SetActive(false);
            LevelSelection.SetActive(false);
            ExitPenal.SetActive(true);
        }
        if (buttonName == "yes")
        {
            Application.Quit();
        }
        if (buttonName == "no")
        {
            MenuPenal.SetActive(true);
            cam1.SetActive(true);
            LevelSelection.SetActive(false);
            ExitPenal.SetActive(false);
        }
        // Reloads the menu scene by name, with the loading panel shown while the load happens.
        if (buttonName=="Home")
        {
            Loading.SetActive(true);
            
            Application.LoadLevel("GameMenu");
        }
        // Follows the same back steps as Escape but does not rotate promotions. It adds a last
        // case for cycle selection: when neither the main menu nor level selection is active, it
        // returns to the main menu.
        if (buttonName == "back")
        {
            if (LevelSelection.activeSelf)
            {
                MenuPenal.SetActive(true);
                cam1.SetActive(true);
                LevelSelection.SetActive(false);
                ExitPenal.SetActive(false);
                cam1.GetComponent<RMCSmoothFollow>().target = CamPos1.transform;
            }
            else if (MenuPenal.activeSelf)
            {
                MenuPenal.SetActive(false);
                LevelSelection.SetActive(false);
                ExitPenal.SetActive(true);
            }
            else if (ExitPenal.activeSelf)
            {
                MenuPenal.SetActive(true);
                LevelSelection.SetActive(false);
                ExitPenal.SetActive(false);
            }
            else if (!MenuPenal.activeSelf && !LevelSelection.activeSelf)
            {
                MenuPenal.SetActive(true);
                CycleSelection.SetActive(false);
                LevelSelection.SetActive(false);
                ExitPenal.SetActive(false);
            }

        }
        // Flips the saved flag (1 becomes 0 and turns sound on, 0 becomes 1 and mutes) and sets
        // the AudioListener to match. GamePlay.Start reads the same key.
        if (buttonName == "music")
        {
            if (PlayerPrefs.GetInt("music") == 1)
            {
                musicOn.SetActive(true);
                musicOff.SetActive(false);
                PlayerPrefs.SetInt("music", 0);
                AudioListener.pause = false;
            }
            else
            {
                
                musicOn.SetActive(false);
                musicOff.SetActive(true);
                PlayerPrefs.SetInt("music", 1);
                AudioListener.pause = true;
            }
        }
        else if (buttonName == "cycleSelect")
        {            
            cam1.GetComponent<RMCSmoothFollow>().target = CamPos2.transform;
        }
    }
	/// <summary>
	/// Starts the platform's large activity spinner; nothing here stops it.
	/// </summary>
	public void showLoadingLevels(){
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
		Handheld.StartActivityIndicator();
	}
	/// <summary>
	/// Runs from Invoke and loads whichever scene name was last written to LoadLevelName, a key
	/// GamePlay also writes.
	/// </summary>
	public void LoadLevel(){
        Application.LoadLevel(PlayerPrefs.GetString("LoadLevelName"));
	}
}
