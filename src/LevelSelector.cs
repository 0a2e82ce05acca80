/*
 * Shows one panel of a set at a time, tracking which one with a 1-based CurrentPanel.
 */
using UnityEngine;
public class LevelSelector : MonoBehaviour
{   
    public GameObject[] Panels;
    int CurrentPanel = 1;
    void Start()
    {
        Time.timeScale = 1;
   // Turns on only the first panel and leaves the others as they were set in the scene.
   Panels[0].SetActive(true);   
    }
    void Update()
    {

    }

	/// <summary>
	/// Wraps past the last panel: with 3 panels, 3 goes to 1, and PrevPanel turns 1 into 3. Only
	/// Panels[CurrentPanel - 1] stays active.
	/// </summary>
	public void NextPanel()
    {
        if (CurrentPanel < Panels.Length)
        {
            CurrentPanel++;

        }
        else
        {
            CurrentPanel = 1;
        }
        print(CurrentPanel);
        for (int i = 0; i < Panels.Length; i++)
        {
            if (i == CurrentPanel - 1)
            {
                Panels[i].SetActive(true);
            }
            else
            {
                Panels[i].SetActive(false);
            }
        }
       
    }

	public void PrevPanel()
    {
        if (CurrentPanel > 1)
        {
            CurrentPanel--;

        }
        else
        {
            CurrentPanel = Panels.Length;
        }
        print(CurrentPanel);
        for (int i = 0; i < Panels.Length; i++)
        {
            if (i == CurrentPanel - 1)
            {
                Panels[i].SetActive(true);
            }
            else
            {
                Panels[i].SetActive(false);
            }
        }
    }
}
