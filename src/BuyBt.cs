using UnityEngine;

[System.Serializable]
public class BuyBt : MonoBehaviour {
 
 
	public Manager manager;
 
 	public int carCost;


	// Use this for initialization
	void Start ()
	{
		// Requires a "Podium" object with a Manager in the scene; otherwise later purchases fail.
		manager = (Manager)GameObject.Find("Podium").GetComponent(typeof(Manager));
 	}
 
	void  Update (){

		float newGAlpha = 1;
		Color newSPColor = guiTexture.color;
	    newSPColor.a = newGAlpha;
	    guiTexture.color = newSPColor;

        foreach (Touch touch in Input.touches)
        {
            

            // The HitTest method checks to see if the 2nd parameter which the touch.position is "on" the 1st parameter which
            // is the AttachedObject (i.e. the buttons GUITexture).
            if (guiTexture.HitTest(touch.position)  && touch.phase == TouchPhase.Began){
             	TryToBuy();
             	float newGAlpha2 = 0.2F;
		  		Color newSPColor2 = guiTexture.color;
	    		newSPColor2.a = newGAlpha2;
	    		guiTexture.color = newSPColor2;
			} 
        }
        
        // On Android only touch input is handled; mouse clicks are handled on other platforms.
        if (Application.platform == RuntimePlatform.Android)
        {
        	return;
        }
		
		if (Input.GetMouseButtonDown(0) && guiTexture.HitTest(Input.mousePosition)){
			
			float newGAlpha3 = 0.2F;
		  	Color newSPColor3 = guiTexture.color;
	    	newSPColor3.a = newGAlpha3;
	    	guiTexture.color = newSPColor3;
	    	
			TryToBuy();
			Debug.Log ("Buy Clicked");
		}
	}
	
	void TryToBuy()
	{
			// VoitureActuel is 1-based, while the cost table is 0-based.
			carCost = GameManager.CarCost[manager.VoitureActuel-1];
			Debug.Log("La voiture coute "+carCost);
		
			// Cash equal to the price is enough.
			if (carCost <= GameManager.PlayersCASH)
			{
			    Debug.Log ("Le joueur peut acheter la voiture");
				// Debits cash, unlocks the car and saves; the display is then refreshed.
				GameManager.buyCar(manager.VoitureActuel-1);
				manager.updateAffichage();
			}
			else
			{
				Debug.Log ("Le joueur ne peut acheter la voiture");
			}
	}

}
