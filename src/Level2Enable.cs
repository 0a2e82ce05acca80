/*
 * Places the level chosen in GameMenu.Level when the gameplay scene wakes. It turns on the
 * matching start and end children and moves Player and PSystem onto them.
 */
using UnityEngine;

public class Level2Enable : MonoBehaviour {
    public GameObject LevelStart;
    public GameObject LevelEnd;
    public GameObject Player;
    public GameObject PSystem;
	void Awake () {
        // Level numbers count from 1, so level 3 uses child index 2. An unset 0 becomes level 1.
        if (GameMenu.Level == 0)
        {
            GameMenu.Level = 1;
        }
        print("GameMenu.level" + GameMenu.Level);
        LevelStart.transform.GetChild(GameMenu.Level - 1).gameObject.SetActive(true);
        LevelEnd.transform.GetChild(GameMenu.Level - 1).gameObject.SetActive(true);
        Player.transform.position = LevelStart.transform.GetChild(GameMenu.Level - 1).transform.position;
        Player.transform.rotation = LevelStart.transform.GetChild(GameMenu.Level - 1).transform.rotation;
        PSystem.transform.position = LevelEnd.transform.GetChild(GameMenu.Level - 1).transform.position;
        PSystem.transform.rotation = LevelEnd.transform.GetChild(GameMenu.Level - 1).transform.rotation;
	}
}
