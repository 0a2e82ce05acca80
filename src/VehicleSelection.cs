using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using UnityEngine.SceneManagement;



/// <summary>
/// The values start at 1, not 0.
/// </summary>
public enum ControlMode{simple = 1, touch = 2};

///<summary
///control script for Shop.
///</summary>

public class VehicleSelection : MonoBehaviour {


	public GameObject[] Vehicles;
	public GameObject[] StatsImg;
	int CurrentVehicle;
	public GameObject ShopFeatures;
	/// <summary>
	/// Both arrays are indexed by CurrentVehicle, so each needs at least as many entries as
	/// Vehicles. Vehicle 0 is free and always owned.
	/// </summary>
	int[] Prices={0,300,500,800,1000};
	int[] IsBought={1,0,0,0,0};

	public Text Price;
	public Text Coins;








	///<summary>
	///Start.this function is called before the first frame.
	///</summary>

	void Start () {

		// Only slots 1 to 4 are loaded, and a missing key reads as 0, meaning not bought. Slot 0
		// keeps its built-in 1.
		IsBought[1]=PlayerPrefs.GetInt("Truck2Avialable");
		IsBought[2]=PlayerPrefs.GetInt("Truck3Avialable");
		IsBought[3]=PlayerPrefs.GetInt("Truck4Avialable");
		IsBought[4]=PlayerPrefs.GetInt("Truck5Avialable");

		// "VehicleType" is one-based: index 0 is saved as 1, and index 2 as 3.
		PlayerPrefs.SetInt ("VehicleType", 1);

		CurrentVehicle=0;
		// StatsImg must be at least as long as Vehicles. Only the first vehicle is shown at start.
		for(int i=0;i<Vehicles.Length;i++)
		{
			if(i==0)
			{
				Vehicles [i].SetActive (true);
				StatsImg [i].SetActive (true);

			}
			else
			{
				Vehicles [i].SetActive (false);
				StatsImg [i].SetActive (false);
			}
		}
		Coins.text = PlayerPrefs.GetInt ("EarnedCoins").ToString();
	}

	///<summary
	///Call once per frame.
	///</summary>
	void Update()
	{
		// Checked every frame, so the buy panel hides as soon as BuyThisItem marks the current
		// vehicle as owned.
		if (IsBought [CurrentVehicle] == 1) {
			ShopFeatures.SetActive (false);
		} 
		else
		{
			ShopFeatures.SetActive (true);
			Price.text = Prices [CurrentVehicle].ToString();

		}

	}

	///<summary
	///This function loads next scene.
	///</summary>
	public void GoToNextScene()
	{
		// Ownership is written back before leaving so the flags persist across scenes.
		PlayerPrefs.SetInt("Truck2Avialable",IsBought[1]);
		PlayerPrefs.SetInt("Truck3Avialable",IsBought[2]);
		PlayerPrefs.SetInt("Truck4Avialable",IsBought[3]);
		PlayerPrefs.SetInt("Truck5Avialable",IsBought[4]);

		PlayerPrefs.Save ();

		Application.LoadLevel(Application.loadedLevel+1);



	}

	///<summary
	///This function loads previous scene.
	///</summary>
	public void GoToPrevScene()
	{
		PlayerPrefs.SetInt("Truck2Avialable",IsBought[1]);
		PlayerPrefs.SetInt("Truck3Avialable",IsBought[2]);
		PlayerPrefs.SetInt("Truck4Avialable",IsBought[3]);
		PlayerPrefs.SetInt("Truck5Avialable",IsBought[4]);

		PlayerPrefs.Save ();
		Application.LoadLevel(Application.loadedLevel-1);

	}

	///<summary
	///This function changes the selected vehicle.
	///</summary>
	public void Next_Vehicle()
	{
	

		// The selection wraps around. With 5 vehicles, Next from index 4 goes to 0.
		if (CurrentVehicle < Vehicles.Length - 1) {
			CurrentVehicle++;
		} else {
			CurrentVehicle = 0;			
		}

		PlayerPrefs.SetInt("VehicleType",CurrentVehicle+1);

		for(int i=0;i<Vehicles.Length;i++)
		{
			if(i!=CurrentVehicle)
			{
				Vehicles [i].SetActive (false);
				StatsImg [i].SetActive (false);
			}
			else
			{
				Vehicles [i].SetActive (true);
				StatsImg [i].SetActive (true);
			}		
		}
	}

	///<summary
	///This function changes the selected vehicle.
	///</summary>
	public void Prev_Vehicle()
	{

		if (CurrentVehicle >0) {
			CurrentVehicle--;
		} else {
			// Prev from index 0 wraps to the last vehicle, which is index 4 when there are 5.
			CurrentVehicle = Vehicles.Length-1;			
		}


		PlayerPrefs.SetInt("VehicleType",CurrentVehicle+1);
		for(int i=0;i<Vehicles.Length;i++)
		{
			if(i!=CurrentVehicle)
			{
				Vehicles [i].SetActive (false);
				StatsImg [i].SetActive (false);
			}
			else
			{
				Vehicles [i].SetActive (true);
				StatsImg [i].SetActive (true);
			}		
		}
	}


	///<summary
	///This function purchase the selected Vehicle.
	///</summary>
	public void BuyThisItem()
	{
		// A price equal to the balance is enough. For example, with 650 coins a 500 vehicle leaves
		// 150.
		if (Prices [CurrentVehicle] <=PlayerPrefs.GetInt ("EarnedCoins")) 
		{
			IsBought [CurrentVehicle] = 1;
			PlayerPrefs.SetInt ("EarnedCoins", PlayerPrefs.GetInt ("EarnedCoins") - Prices [CurrentVehicle]);				
			Coins.text = PlayerPrefs.GetInt ("EarnedCoins").ToString();
			// Ownership is saved at once, together with the reduced coin balance.
			PlayerPrefs.SetInt("Truck2Avialable",IsBought[1]);
			PlayerPrefs.SetInt("Truck3Avialable",IsBought[2]);
			PlayerPrefs.SetInt("Truck4Avialable",IsBought[3]);
			PlayerPrefs.SetInt("Truck5Avialable",IsBought[4]);
			PlayerPrefs.Save ();
		}
	}

	///<summary
	///This function resets the coins and the purchased trucks.
	///</summary>
	public void ResetAll()
	{

		PlayerPrefs.SetInt("EarnedCoins", 0);
		Coins.text = PlayerPrefs.GetInt ("EarnedCoins").ToString();
		// Only the coins are saved here. The cleared ownership flags reach PlayerPrefs when a
		// scene change writes IsBought back.
		IsBought [1] = 0;
		IsBought [2] = 0;
		IsBought [3] = 0;
		IsBought [4] = 0;
			
		PlayerPrefs.Save ();

	}

	///<summary
	///This function is used to get some free coins to buy something.
	///</summary>

	public void GetFreeCoins()
	{

		
		// The balance is set to 10000 rather than added to.
		PlayerPrefs.SetInt("EarnedCoins", 10000);
		Coins.text = PlayerPrefs.GetInt ("EarnedCoins").ToString();
		PlayerPrefs.Save ();

	}




}
