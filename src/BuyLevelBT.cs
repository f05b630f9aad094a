using UnityEngine;

[System.Serializable]
public class BuyLevelBT : MonoBehaviour {
 
 
	public int levelToBuy;
 
 	public int levelCost;

 	public TrackLockAndBuy trackToBuy;
 	
 	public bool clicked;

	// Use this for initialization
	void Start ()
	{
		// Read once at start, so levelToBuy must be set before then and be a valid TrackCost
		// index.
		levelCost = GameManager.TrackCost[levelToBuy];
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
			
			// Cash equal to the price is enough.
			if (levelCost <= GameManager.PlayersCASH)
			{
			    Debug.Log ("Le joueur peut acheter le circuit");
				GameManager.buyLevel(levelToBuy);
				// Refreshes the lock display after the unlock has been saved.
				trackToBuy.showLocks();
			}
			else
			{
				Debug.Log ("Le joueur ne peut acheter la voiture");
			}
	}

}
