using UnityEngine;

[System.Serializable]
public class GarageBT : MonoBehaviour {
 
	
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
             	
             	float newGAlpha2 = 0.2F;
		  		Color newSPColor2 = guiTexture.color;
	    		newSPColor2.a = newGAlpha2;
	    		guiTexture.color = newSPColor2;
	    		
				// The "loading" scene then loads the scene named in levelToLoad.
				GameManager.levelToLoad="selectCar";
				Application.LoadLevel("loading");
			} 
        }
        
		// The mouse path runs on every platform, not only in the editor.
		if (Input.GetMouseButtonDown(0) && guiTexture.HitTest(Input.mousePosition)){
			
			float newGAlpha3 = 0.2F;
		  	Color newSPColor3 = guiTexture.color;
	    	newSPColor3.a = newGAlpha3;
	    	guiTexture.color = newSPColor3;
	    	
			GameManager.levelToLoad = "selectCar";
			Application.LoadLevel("loading");
		}
	}
}
