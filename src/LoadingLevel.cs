using UnityEngine;
using UnityEngine.UI;

public class LoadingLevel : MonoBehaviour {
public Slider loadingSlider;
	// Use this for initialization
	void Start () {
		// Waits 1 second so this loading screen shows before the menu loads.
		Invoke("LoadLevel",1);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void showLoadingLevels(){
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
		Handheld.StartActivityIndicator();
	}
	public void LoadLevel(){
		Application.LoadLevel("GameLiveMenu");
	}
}
