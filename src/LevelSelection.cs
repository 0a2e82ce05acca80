using UnityEngine;
using System.Collections.Generic;


public class LevelSelection : MonoBehaviour {
    private int unlockedLevels;
    public List<GameObject> LevelsToUnlock;
   
    // Use this for initialization
    void Start () {
        // "levels" holds the highest unlocked index, so a value of 0 still opens the first button.
        // The loop also stops at the end of LevelsToUnlock, once the last level is completed.
        unlockedLevels = PlayerPrefs.GetInt("levels");
        
        for (int i = 0; i <= unlockedLevels && i < LevelsToUnlock.Count; i++)
        {
            LevelsToUnlock[i].GetComponent<UnityEngine.UI.Button>().interactable = true;
        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
