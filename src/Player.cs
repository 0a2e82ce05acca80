/*
 * Wins the level when the player reaches the end point while "GameStatus" is 0: it shows
 * particles, claims the flag, then after 1 s opens the complete panel.
 */
using UnityEngine;

public class Player : MonoBehaviour {
	public GameObject script;
	bool isGameCompleted = false;  
	void winads()
	{
		Time.timeScale=0;
	}
	public void LevleComplete()
	{
		Invoke ("winads", 0.2f);
		script.GetComponent<GamePlay>().GameCompletePanel();



        // Stores the highest level reached: Level 3 over a stored 2 writes 3.
        if (GameMenu.Level >= PlayerPrefs.GetInt("levels"))
		{
			PlayerPrefs.SetInt ("levels", GameMenu.Level);
		}
		

	}
	void OnTriggerEnter(Collider obj)
	{
		if (PlayerPrefs.GetInt ("GameStatus") == 0)
			if (obj.gameObject.tag == "EndPoint") {  

				if (!isGameCompleted) {
					script.GetComponent<Level2Enable> ().PSystem.SetActive (true);

					isGameCompleted = true;
					PlayerPrefs.SetInt ("GameStatus", 1);
					Invoke ("LevleComplete", 1f);
					print ("Player");

				}
			}
	}

}
