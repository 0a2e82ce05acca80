/*
 * Runs the same end-point check as the second opponent, but only an object tagged "Opponent1"
 * acts: it sets "GameStatus" to 1 so later arrivals are ignored, then shows the fail panel and
 * freezes time.
 */
using UnityEngine;


public class OpponentsScript : MonoBehaviour {
	public GameObject script;
	bool isGameOver = false;  
	void failads()
	{
		Time.timeScale=0;
	}
	public void LevleFailed()
	{
		Invoke ("failads", 0.2f);
		script.GetComponent<GamePlay>().GameFailPanel();

	}
	void OnTriggerEnter(Collider obj)
	{
		if (PlayerPrefs.GetInt ("GameStatus") == 0)
			if (obj.gameObject.tag == "EndPoint" && !isGameOver) {
				print ("EndPoint");
				if (gameObject.tag == "Opponent1") {

					isGameOver = true;
					PlayerPrefs.SetInt ("GameStatus", 1);
					Invoke ("LevleFailed", 1f);
					print ("opponent1");

				}
			}
			
       
		

	}

}
