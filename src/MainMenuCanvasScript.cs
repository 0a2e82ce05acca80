/*
 * Drives the main menu: it restores the saved sound setting from the "sound" key, shows the menu
 * panel, toggles an exit prompt on Escape, and loads the next build-index scene behind a loading
 * panel. Awake and Sound keep the same pairing of state: sound on means "sound" is 1, audio is
 * unpaused and the soundOff object is shown; sound off means 0, paused and soundOn shown.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenuCanvasScript : MonoBehaviour
{

    public GameObject MainMenuPanel;
    public GameObject LoadingPanel;
    public GameObject Exit_box;
    public GameObject soundOn;
    public GameObject soundOff;




    void Awake()
    {

        // A missing key counts as sound on, so a first launch starts with audio playing; any
        // stored value other than 1 counts as off.
        if (PlayerPrefs.GetInt("sound") == 1 || !PlayerPrefs.HasKey("sound"))
        {
            PlayerPrefs.SetInt("sound", 1);

            soundOff.SetActive(true);
            soundOn.SetActive(false);
            AudioListener.pause = false;
            PlayerPrefs.Save();
        }
        else
        {
            PlayerPrefs.SetInt("sound", 0);

            soundOff.SetActive(false);
            soundOn.SetActive(true);
            AudioListener.pause = true;
            PlayerPrefs.Save();
        }

    }

    void Start()
    {
        // Resets time, which the race scripts set to 0 when a level ends.
        Time.timeScale = 1;
       
        MainMenuPanel.SetActive(true);

        LoadingPanel.SetActive(false);
        Exit_box.SetActive(false);

    }

    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {

            if (!Exit_box.activeSelf)
            {
                Exit_box.SetActive(true);

            }
            else
            {
                Exit_box.SetActive(false);

            }



        }


    }
						


    public void Play()
    {



    }
    public void GoToNextScene()
    {

        LoadingPanel.SetActive(true);


        Application.LoadLevel(Application.loadedLevel + 1);
        DestroyAllNativeAdds();



    }

	public void Share()
	{
    }

    public void More()
    {
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example%20Developer&hl=en");


    }

    public void Sound()
    {
        if (PlayerPrefs.GetInt("sound") == 1)
        {
            AudioListener.pause = true;

            soundOff.SetActive(false);
            soundOn.SetActive(true);

            PlayerPrefs.SetInt("sound", 0);
            PlayerPrefs.Save();
        }
        else
        {
            AudioListener.pause = false;
            soundOff.SetActive(true);
            soundOn.SetActive(false);
            PlayerPrefs.SetInt("sound", 1);
            PlayerPrefs.Save();


        }
    }

    public void ExitYes()
    {

        PlayerPrefs.Save();

        Exit_box.SetActive(false);
        PlayerPrefs.SetInt("sound", 1);
        // Removing the key after setting it leaves Awake's missing-key branch to turn sound back
        // on at the next launch.
        PlayerPrefs.DeleteKey("sound");

        Application.Quit();

    }

    public void ExitNo()
    {
        Exit_box.SetActive(false);
        MainMenuPanel.SetActive(true);
   }

    void DestroyAllNativeAdds()
    {
    }




}
