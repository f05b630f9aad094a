using UnityEngine;

[System.Serializable]
public class HomeBt : MonoBehaviour {
 
 
	public PauseManager pManager;
 
 	public LevelManager levelmanager;
	
	void  Update (){
	foreach (Touch touch in Input.touches)
        {
            
            // The HitTest method checks to see if the 2nd parameter which the touch.position is "on" the 1st parameter which
            // is the AttachedObject (i.e. the buttons GUITexture).
            if (guiTexture.HitTest(touch.position)  && touch.phase == TouchPhase.Began){
            	float newGAlpha = 0.2F;
		  		Color newSPColor = guiTexture.color;
	    		newSPColor.a = newGAlpha;
	    		guiTexture.color = newSPColor;
	    		unPauseAndRestart();
			} 

        }
		if (Input.GetMouseButtonDown(0) && guiTexture.HitTest(Input.mousePosition)){
			
			float newGAlpha2 = 0.2F;
		  	Color newSPColor2 = guiTexture.color;
	    	newSPColor2.a = newGAlpha2;
	    	guiTexture.color = newSPColor2;
	    	
			unPauseAndRestart();
		}
	}
	public void unPauseAndRestart()
	{
		// Cleared before leaving the scene, so the next race starts fresh.
		LevelManager.gameStarted = false;
		pManager.UnPauseTheGame();
		// The "loading" scene then loads the scene named in levelToLoad.
		GameManager.levelToLoad = "HomeGame";
		Application.LoadLevel("loading");
	}
}
