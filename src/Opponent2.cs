/*
 * Fails the level when this opponent reaches the end point first: it sets the shared "GameStatus"
 * flag to 1, opens the fail panel 1 s later, then freezes time.
 */
using UnityEngine;


public class Opponent2 : MonoBehaviour {
	public GameObject script;
	bool isGameOver = false;  
	void failads()
	{
		Time.timeScale=0;
	}
	public void LevleFailed1()
	{
		Invoke ("failads", 0.2f);
		script.GetComponent<GamePlay>().GameFailPanel1();

	}
	void OnTriggerEnter(Collider obj)
	{
		if (PlayerPrefs.GetInt ("GameStatus") == 0)
			if (obj.gameObject.tag == "EndPoint") {
				if (!isGameOver) {

					isGameOver = true;
					PlayerPrefs.SetInt ("GameStatus", 1);
					Invoke ("LevleFailed1", 1f);
					print ("opponent2");

				}
			}
	}

}
