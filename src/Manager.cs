/*
 * Car selection screen: VoitureActuel is a 1-based car number, so every GameManager array is read
 * at VoitureActuel-1. showcurrentcarsfiche slides the specs panel in, fills in the name and price,
 * and shows either the race button or the buy button with the lock picture, while
 * hidecurrentcarsfiche slides the panel out. updateAffichage refreshes the cash and the sheet
 * after a purchase.
 */
using UnityEngine;
using Holoville.HOTween;

[System.Serializable]
public class Manager : MonoBehaviour {
 

	public int VoitureActuel = 1;
	public int MaxVoiture = 3;
	
	public GameObject carSpecsContainer;


	public string[] CarString;
	
	public string CarName;
	public GUIText CarNameGUIText;
	
	public GUIText CarPrixGUIText;
	
	public GUIText PlayerCASHGUIText;
	
	public GUITexture LockedPIC;
	
	public GUITexture BuyBT;
	public GUITexture RaceBT;
	
	// Use this for initialization
	void Start () {
		
		showcurrentcarsfiche();
		
		// This is set after the first sheet is shown and comes from the car array length, which is
		// 5.
		MaxVoiture = GameManager.CarNames.Length;
		PlayerCASHGUIText.text = "Your cash :" + GameManager.PlayersCASH + " S";
	}
	
	public void updateAffichage ()
	{
		PlayerCASHGUIText.text = "Your cash :" + GameManager.PlayersCASH + " S";
		showcurrentcarsfiche();
	}
	
	
	public void hidecurrentcarsfiche ()
	{
		
		TweenParms parms = new TweenParms();
		parms.Prop("position", new Vector3(-2,0, 0));
		parms.Ease(EaseType.EaseInOutCubic);
		HOTween.To(carSpecsContainer.transform, .75f, parms); 
		
		float newGAlpha = 0;
		Color newSPColor = LockedPIC.color;
	    newSPColor.a = newGAlpha;
	    LockedPIC.color = newSPColor;

	}
	
	public void showcurrentcarsfiche()
	{
		TweenParms parms = new TweenParms();
		parms.Prop("position", new Vector3(0,0, 0));
		parms.Ease(EaseType.EaseInOutCubic);
		HOTween.To(carSpecsContainer.transform, .75f, parms); 
				
		
		CarName = GameManager.CarNames [VoitureActuel-1];
		CarNameGUIText.text = CarName;
		
		CarPrixGUIText.text = GameManager.CarCostHuman [VoitureActuel-1];
		
		// "0" means bought: e.g. after car 2 is bought, CarLock[1] is "0", so the lock fades to
		// alpha 0 and RaceBT replaces BuyBT.
		if (GameManager.CarLock [VoitureActuel-1] == "0") 
		{

			float newGAlpha = 0;
			Color newSPColor = LockedPIC.color;
		    newSPColor.a = newGAlpha;
		    LockedPIC.color = newSPColor;
		    
			this.RaceBT.gameObject.SetActive (true);
			BuyBT.gameObject.SetActive (false);

		} 
		else
		{
			this.RaceBT.gameObject.SetActive (false);
			BuyBT.gameObject.SetActive (true);
			
			float newGAlpha = 0.75F;
			Color newSPColor = LockedPIC.color;
		    newSPColor.a = newGAlpha;
		    LockedPIC.color = newSPColor;
		}
		
		
		
	}
	
	void Update () {
		
		
	}
}
