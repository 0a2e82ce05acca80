/*
 * Runs one race in the gameplay scene. Start shows the cycle chosen in GameMenu.Cycle and applies
 * the music setting. Update then counts down three seconds and shows GO. After that it finds the
 * tagged opponents, enables their movement and the start gate animation, and runs a race clock
 * that calls TimesUp when it reaches zero. Escape toggles Pause and Resume through ispause. The
 * complete, fail and time-up panels each show the next of eight promotion entries from a
 * PlayerPrefs counter. Scene changes go through LoadLevelName and a delayed LoadLevel, or through
 * Next, which sets isnext for GameMenu.
 */
using UnityEngine;
using UnityEngine.UI;

public class GamePlay : MonoBehaviour {
    /// <summary>
    /// Static so it survives the scene load. GameMenu.Start reads it to open level selection, then
    /// clears it.
    /// </summary>
    public static bool isnext = false;
	public GameObject GamePause;
	public GameObject GameFailed;
    public GameObject GameFailed1;
	public GameObject GameComplete;
	public GameObject HUD;
    public GameObject TimeupFail;
    public GameObject controller;
    public GameObject opp1;
    public GameObject opp2;
    public GameObject opp3;
    public GameObject opp4;
    public GameObject opp5;
    public GameObject StartGate;
    /// <summary>
    /// Written together with GameMenu.Level in LevelSelection.
    /// </summary>
    public static int Level=0;
    /// <summary>
    /// True while the pause panel is up; Update uses it to choose between Pause and Resume on
    /// Escape.
    /// </summary>
    bool ispause;
    /// <summary>
    /// Race clock in seconds, 180 unless set in the Inspector. It only starts falling once the
    /// countdown has ended.
    /// </summary>
    public float timer = 180f;
    /// <summary>
    /// Pre-race countdown; Start resets it to 3.
    /// </summary>
    float timer2 = 3f;
    float displayMinutes;
    float displaySeconds;
    float roundedRestSeconds;
    public Text text;
    public Text text2;
    public GameObject CycleRed;
    public GameObject CycleBlue;
    public GameObject Advetisement_Panel;
    public GameObject[] Adverisement;
	// Use this for initialization
	void Start () {
        PlayerPrefs.SetInt("GameStatus", 0);
        print("Showing Banner at gameplay.....");
        AdsManager.ShowBanner();
        // Seeds the dialog promotion counter on first run so the reads below start at 0.
        if (!PlayerPrefs.HasKey("advertisment_Dialogs_No"))
        {
            PlayerPrefs.SetInt("advertisment_Dialogs_No", 0);
        }
        Advetisement_Panel.SetActive(false);
        isnext = false;
        timer2 = 3f;
		Time.timeScale=1;
		HUD.SetActive(false);
        // A 0 means no cycle was picked in the menu, so the red cycle is used.
        if (GameMenu.Cycle == 0)
        {
            GameMenu.Cycle = 1;
        }
        if (GameMenu.Cycle == 1)
        {
            CycleRed.SetActive(true);
            CycleBlue.SetActive(false);
        }
        if (GameMenu.Cycle == 2)
        {
            CycleBlue.SetActive(true);
            CycleRed.SetActive(false);
        }
        // Uses the same key as the menu: 0 plays sound and any other value mutes.
        if (PlayerPrefs.GetInt("music") == 0)
        {
            print("music on true..");
            AudioListener.pause = false;
        }
        else
        {
            AudioListener.pause = true;

        }
	}
	
	// Update is called once per frame
    void Update()
    {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        // Escape pauses while running and resumes while paused; the else keeps one press from
        // doing both.
        if (Input.GetKeyDown(KeyCode.Escape) && !ispause)
        {
            Pause();
        }
        else if (Input.GetKeyDown(KeyCode.Escape) && ispause)
        {
            Resume();
        }
        // Countdown: with timer2 at 2.6 the label reads 3 (F0 rounds), at 1.4 it reads 1, and
        // between 1 and 0 it reads GO. Once timer2 drops below 0, the race branch runs on every
        // following frame.
        if (timer2 >= 1f)
        {
            timer2 -= Time.deltaTime;
            text2.text = timer2.ToString("F0");
        }
        else if (timer2 >= 0f && timer2 < 1f)
        {
            timer2 -= Time.deltaTime;
            text2.text = "GO";
        }
        else
        {
            // Opponents are looked up by tag every frame and a field is only replaced when its
            // object is found, so it keeps its Inspector value otherwise. The start gate is
            // assigned without that check.
            if (GameObject.FindGameObjectWithTag("Opponent1") != null)
            {
                opp1 = GameObject.FindGameObjectWithTag("Opponent1");
            }
            if (GameObject.FindGameObjectWithTag("Opponent2") != null)
            {
                opp2 = GameObject.FindGameObjectWithTag("Opponent2");
            }
            if (GameObject.FindGameObjectWithTag("Opponent3") != null)
            {
                opp3 = GameObject.FindGameObjectWithTag("Opponent3");
            }
            if (GameObject.FindGameObjectWithTag("Opponent4") != null)
            {
                opp4 = GameObject.FindGameObjectWithTag("Opponent4");
            }
            if (GameObject.FindGameObjectWithTag("Opponent5") != null)
            {
                opp5 = GameObject.FindGameObjectWithTag("Opponent5");
            }
            StartGate = GameObject.FindGameObjectWithTag("StartGate");
            print(opp1.name);
            // Movement scripts are enabled only for tags that exist right now; the assignments
            // above have already pointed each field at that object.
            if (GameObject.FindGameObjectWithTag("Opponent1") != null)
            {
                opp1.GetComponent<hoMove>().enabled = true;
            }
            if (GameObject.FindGameObjectWithTag("Opponent2") != null)
            {
                opp2.GetComponent<hoMove>().enabled = true;
            }
            if (GameObject.FindGameObjectWithTag("Opponent3") != null)
            {
                opp3.GetComponent<hoMove>().enabled = true;
            }
            if (GameObject.FindGameObjectWithTag("Opponent4") != null)
            {
                opp4.GetComponent<hoMove>().enabled = true;
            }
            if (GameObject.FindGameObjectWithTag("Opponent5") != null)
            {
                opp5.GetComponent<hoMove>().enabled = true;
            }
            StartGate.GetComponent<Animator>().enabled = true;
            HUD.SetActive(true);
            text2.gameObject.SetActive(false);


            // Race clock: the remaining time is rounded up to whole seconds and split into minutes
            // and seconds. For example, 75.3 seconds left shows 1:16, and 65 shows 1:05 with the
            // padded zero. Once no whole second is left, the split values stop updating.
            if (timer >= 0f)
            {
                timer -= Time.deltaTime;
                roundedRestSeconds = Mathf.CeilToInt(timer);
                if (roundedRestSeconds > 0)
                {
                    displaySeconds = roundedRestSeconds % 60;
                    displayMinutes = (int)(roundedRestSeconds / 60);
                }
                if (displaySeconds < 10)
                {
                    text.text = displayMinutes + ":0" + displaySeconds;
                }
                else
                {
                    text.text = displayMinutes + ":" + displaySeconds;
                }
                // The block is skipped once timer is below 0, so this normally schedules TimesUp
                // once. TimesUp also ignores a second call while its panel is shown.
                if(timer<=0f)
                {
                    Invoke("TimesUp",0.75f);
                }
            }
        }
	}
    /// <summary>
    /// Pauses without the promotion panel or the audio change that Pause applies.
    /// </summary>
    public void pausenew()
    {
        controller.SetActive(false);
        HUD.SetActive(false);
		GamePause.SetActive(true);
        ispause = true;
        Time.timeScale = 0;
     }
    /// <summary>
    /// Shows the next dialog promotion (a stored 7 shows entry 7 and wraps the counter to 0), mutes
    /// audio and shows the pause panel. Game time is frozen only when removeads is 0 or unset;
    /// otherwise the race keeps running behind the panel. CallUnity is stored as 1.
    /// </summary>
    public void Pause()
    {
        Advetisement_Panel.SetActive(true);
        for (int i = 0; i < Adverisement.Length; i++)
        {
            Adverisement[i].SetActive(false);
        }
        Adverisement[PlayerPrefs.GetInt("advertisment_Dialogs_No")].SetActive(true);
        PlayerPrefs.SetInt("advertisment_Dialogs_No", PlayerPrefs.GetInt("advertisment_Dialogs_No") + 1);
        if (PlayerPrefs.GetInt("advertisment_Dialogs_No") == 8)
        {
            PlayerPrefs.SetInt("advertisment_Dialogs_No", 0);
        }
        AudioListener.pause = true;
        Advetisement_Panel.SetActive(true);
        controller.SetActive(false);
        HUD.SetActive(false);
        GamePause.SetActive(true);
        ispause = true;
        print(PlayerPrefs.GetInt("removeads"));
        if (PlayerPrefs.GetInt("removeads", 0) == 0)
        {
            Time.timeScale = 0;
        }
        print("Showing Unity at game pause.....");
        PlayerPrefs.SetInt("CallUnity", 1);
    }
	/// <summary>
	/// Reloads GamePlay after two seconds. The static cycle and level are unchanged, so the same
	/// race repeats.
	/// </summary>
	public void Restart(){
		HUD.SetActive(true);
        controller.SetActive(true);
		Time.timeScale=1;
        PlayerPrefs.SetString("LoadLevelName", "GamePlay");
		showLoadingLevels();
		Invoke("LoadLevel",2);
	}
    /// <summary>
    /// Sound resumes only when the saved music flag is 0, so a muted player stays muted.
    /// </summary>
    public void Resume()
    {
        Advetisement_Panel.SetActive(false);
        controller.SetActive(true);
        Time.timeScale = 1;
        ispause = false;
        HUD.SetActive(true);
        GamePause.SetActive(false);
        if (PlayerPrefs.GetInt("music") == 0)
        {
            print("music on true..");
            AudioListener.pause = false;
        }
    }
	/// <summary>
	/// Time scale is reset before the delayed load because Invoke runs on scaled time and would
	/// never fire while the game is paused at 0.
	/// </summary>
	public void Home(){
		Time.timeScale=1;
        PlayerPrefs.SetString("LoadLevelName", "GameLiveMenu");
		showLoadingLevels();
		Invoke("LoadLevel",2);
	}
    /// <summary>
    /// Loads the scene one before this one in the build order, with no delay. It sets isnext so
    /// GameMenu.Start, if that scene runs it, opens on level selection.
    /// </summary>
    public void Next(){
        isnext = true;
		Time.timeScale = 1;
		showLoadingLevels();
		Application.LoadLevel(Application.loadedLevel-1);
	}
	/// <summary>
	/// Shows an interstitial and the next dialog promotion, then swaps the HUD for the complete
	/// panel. Time is not stopped here.
	/// </summary>
	public void GameCompletePanel(){
        
        print("Showing admob interstitial at game complete.......");
        AdsManager.ShowAdmobInterstitial();
        Advetisement_Panel.SetActive(true);
        for (int i = 0; i < Adverisement.Length; i++)
        {
            Adverisement[i].SetActive(false);
        }
        Adverisement[PlayerPrefs.GetInt("advertisment_Dialogs_No")].SetActive(true);
        PlayerPrefs.SetInt("advertisment_Dialogs_No", PlayerPrefs.GetInt("advertisment_Dialogs_No") + 1);
        if (PlayerPrefs.GetInt("advertisment_Dialogs_No") == 8)
        {
            PlayerPrefs.SetInt("advertisment_Dialogs_No", 0);
        }
		HUD.SetActive(false);
		GameComplete.SetActive(true);
		GameFailed.SetActive(false);
        
		
	}
	/// <summary>
	/// Works like GameCompletePanel, but shows the fail panel and hides the pause and complete
	/// panels.
	/// </summary>
	public void GameFailPanel(){
        print("Showing interstitial at game failed panel....");
        AdsManager.ShowAdmobInterstitial();
        Advetisement_Panel.SetActive(true);
        for (int i = 0; i < Adverisement.Length; i++)
        {
            Adverisement[i].SetActive(false);
        }
        Adverisement[PlayerPrefs.GetInt("advertisment_Dialogs_No")].SetActive(true);
        PlayerPrefs.SetInt("advertisment_Dialogs_No", PlayerPrefs.GetInt("advertisment_Dialogs_No") + 1);
        if (PlayerPrefs.GetInt("advertisment_Dialogs_No") == 8)
        {
            PlayerPrefs.SetInt("advertisment_Dialogs_No", 0);
        }
		HUD.SetActive(false);
		GameComplete.SetActive(false);
		GamePause.SetActive(false);
		GameFailed.SetActive(true);        
	}
    /// <summary>
    /// Runs 0.2 seconds after TimesUp and freezes time only when removeads is 0 or unset.
    /// </summary>
    void failads()
    {
        if (PlayerPrefs.GetInt("removeads", 0 )== 0)
        {
            Time.timeScale = 0;
        }
    }
    /// <summary>
    /// The activeSelf check makes repeat calls do nothing while the time-up panel is open.
    /// </summary>
    public void TimesUp()
    {
        if (!TimeupFail.activeSelf)
        {
            Invoke("failads",0.2f);
 
            HUD.SetActive(false);
            TimeupFail.SetActive(true);
            Advetisement_Panel.SetActive(true);
            for (int i = 0; i < Adverisement.Length; i++)
            {
                Adverisement[i].SetActive(false);
            }
            Adverisement[PlayerPrefs.GetInt("advertisment_Dialogs_No")].SetActive(true);
            PlayerPrefs.SetInt("advertisment_Dialogs_No", PlayerPrefs.GetInt("advertisment_Dialogs_No") + 1);
            if (PlayerPrefs.GetInt("advertisment_Dialogs_No") == 8)
            {
                PlayerPrefs.SetInt("advertisment_Dialogs_No", 0);
            }
            print("Showing unity ad at time up window...");
            PlayerPrefs.SetInt("CallUnity", 1);
        }
    }
    /// <summary>
    /// Second fail variant: shows GameFailed1 without hiding the other panels.
    /// </summary>
    public void GameFailPanel1()
    {
        print("Showing interstitial at game failed panel....");
        AdsManager.ShowAdmobInterstitial();
        Advetisement_Panel.SetActive(true);
        for (int i = 0; i < Adverisement.Length; i++)
        {
            Adverisement[i].SetActive(false);
        }
        Adverisement[PlayerPrefs.GetInt("advertisment_Dialogs_No")].SetActive(true);
        PlayerPrefs.SetInt("advertisment_Dialogs_No", PlayerPrefs.GetInt("advertisment_Dialogs_No") + 1);
        if (PlayerPrefs.GetInt("advertisment_Dialogs_No") == 8)
        {
            PlayerPrefs.SetInt("advertisment_Dialogs_No", 0);
        }
        HUD.SetActive(false);
        GameFailed1.SetActive(true);
    }

    /// <summary>
    /// Numbers 1 to 8 open store pages and any other number opens the publisher page, as in
    /// GameMenu.OpenUrl.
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
    /// <summary>
    /// Sets both static levels so Level2Enable reads the new number when GamePlay reloads two
    /// seconds later.
    /// </summary>
    public void LevelSelection(int LevelNum)
    {
        Level = GameMenu.Level = LevelNum;
        PlayerPrefs.SetString("LoadLevelName", "GamePlay");
		showLoadingLevels();
		Invoke("LoadLevel",2);
    }
	public void showLoadingLevels(){
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
		Handheld.StartActivityIndicator();
	}
	/// <summary>
	/// Target of every delayed load here; whichever method last wrote LoadLevelName decides which
	/// scene opens.
	/// </summary>
	public void LoadLevel(){
		Application.LoadLevel(PlayerPrefs.GetString("LoadLevelName"));
	}
}
