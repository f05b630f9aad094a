/*
 * Resume button: a touch on the texture in any phase, or a mouse press on it, dims the texture and
 * asks the assigned PauseManager to unpause.
 */
using UnityEngine;

[System.Serializable]
public class ClosePauseBt : MonoBehaviour {
 
	
	public PauseManager pManager;

	// Use this for initialization
	void Start () {
	
	}
	
	
	// Update is called once per frame
	void Update () {
		
        // There is no phase check, so a held touch calls unPauseGame on every frame it stays on
        // the texture.
        foreach (Touch touch in Input.touches)
        {
            if (guiTexture.HitTest(touch.position)){
            	float newGAlpha = 0.25F;
		  		Color newSPColor = guiTexture.color;
	    		newSPColor.a = newGAlpha;
	    		guiTexture.color = newSPColor;
	    		unPauseGame();
			} 

        }
		
		if (Input.GetMouseButtonDown(0) && guiTexture.HitTest(Input.mousePosition)){
			
			float newGAlpha2 = 0.2F;
		  	Color newSPColor2 = guiTexture.color;
	    	newSPColor2.a = newGAlpha2;
	    	guiTexture.color = newSPColor2;
			unPauseGame();
		}
	}
	
	public void unPauseGame()
	{
		pManager.UnPauseTheGame();
	}
}
