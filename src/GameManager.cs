/*
 * Keeps game-wide state in static fields so it lasts across scene loads: parallel car and track
 * arrays indexed from 0, lock flags where "0" means unlocked, the player's cash and the next scene
 * name. buyCar and buyLevel deduct the cost, unlock the item and save at once, and Start sets up
 * the SDKs before it restores saved progress.
 */
using UnityEngine;

[System.Serializable]
public class GameManager : MonoBehaviour {
 

	public static string[] CarNames = {"Vroom power\nFWD 160 CH","HQ Move\nRWD 240 CH","VV Drift\n4WD 270 CH","Oresso\nDevil Drift Machine","Prime style\n4WD 300 CH"};
	public static string[] CarPrefabName = {"V3B","car7","V3","V12","V3R"};
	public static string[] CarLock = {"1", "1", "1", "1", "1"};
	
	/// <summary>
	/// Index i of each car array describes the same car, so all five arrays must keep the same
	/// length.
	/// </summary>
	public static int[] CarCost = {5000, 12000, 18000, 21000, 30000};
	public static string[] CarCostHuman = {"5000 $", "12 000 $", "18 000 $", "21 000 $", "30 000 $"};

	
	public static string[] TrackLock = {"1", "1", "1"};
	
	public static int[] TrackCost = {5000, 10000, 20000};
	public static string[] TrackCostHuman = {"5000 $", "10 000 $", "20 000 $"};
	
	
	public static string SelectedCar = "car7";
	public static string SelectedRace = "Race1";
	
	public static int PlayersCASH = 12000;
	
	public static string levelToLoad;
	
	public static int NombreDePartie;
	
	public static Analytics StatLogger;
	
	public static void buyCar (int carToBuy)
	{

		Debug.Log ("Tentative achat voiture n°" + carToBuy);
		
		// There is no balance check here: callers compare the cost with PlayersCASH first, and the
		// index must be 0 to 4.
		PlayersCASH -= CarCost [carToBuy];
		
		CarLock [carToBuy] = "0";
		
		Debug.Log (CarLock);
		
		saveProgress();
	}
	
	public static void buyLevel (int levelToBuy)
	{

		Debug.Log ("Tentative achat level n°" + levelToBuy);
		
		PlayersCASH -= TrackCost [levelToBuy];
		
		TrackLock[levelToBuy] = "0";
		
		
		
		saveProgress();
	}
	
	// Use this for initialization
	void Start ()
	{
		ChartBoostAndroid.init("YOUR_CHARTBOOST_APP_ID", "YOUR_CHARTBOOST_APP_SIGNATURE");
		ChartBoostAndroid.onStart();
		ChartBoostAndroid.cacheInterstitial(null);
		
		

		if (Application.platform == RuntimePlatform.Android)
		{
			Heyzap.start (Heyzap.FLAG_NO_OPTIONS);
	    }

		LoadData ();
	}
 
 
	void  Update (){
	}
	
	
	public static void saveProgress ()
	{
		ES2.Save(CarLock	,"SAVECarLock14");	
		ES2.Save(PlayersCASH,"SAVEPlayersCASH14");	
		ES2.Save(TrackLock	,"SAVETrackLock14");
	}

	public void LoadData ()
	{
		
		// Only the car key is tested, so the three keys are taken as written together by
		// saveProgress; without a save the field defaults stay.
		if (ES2.Exists("SAVECarLock14"))
		{
			CarLock		=	ES2.LoadArray<string>("SAVECarLock14");
			TrackLock	=	ES2.LoadArray<string>("SAVETrackLock14");
			PlayersCASH	=	ES2.Load<int>("SAVEPlayersCASH14");
			
		}
		
	}
}
