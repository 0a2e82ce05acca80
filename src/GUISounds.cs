using UnityEngine;

public class GUISounds : MonoBehaviour {

	public AudioClip ButtonClick;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Reuses one AudioSource for every click, so a new click cuts off a sound that is still
	/// playing.
	/// </summary>
	public void ButtonClicked(){
		GetComponent<AudioSource>().clip=ButtonClick;
        GetComponent<AudioSource>().Play();
	}
}
