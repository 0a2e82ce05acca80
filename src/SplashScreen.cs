/*
 * Shows a banner ad and loads the next build-index scene asynchronously, mirroring load progress
 * on a slider.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class SplashScreen : MonoBehaviour {

	public Slider loadingSlider;
	AsyncOperation loading;


	// Use this for initialization
	void Start () {
		print ("Showing Banner at splash screen...");
		AdsManager.ShowBanner ();
		// Kept alive across the load so Update can see isDone, restore time and then destroy this
		// object.
		DontDestroyOnLoad (gameObject);
		StartCoroutine ("LoadNextLevel");

	}
	void Update()
	{
		if (loading != null) 
		{
			loadingSlider.value = loading.progress;
			if (loading.isDone) 
			{
				Time.timeScale = 1;
				DestroyImmediate (gameObject);
			}
		}
	}
	IEnumerator LoadNextLevel()
	{

		loading = Application.LoadLevelAsync (Application.loadedLevel + 1);
		yield return new WaitForSeconds (0.025f); 
	}

}
