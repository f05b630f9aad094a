/*
 * Reset button for an overturned car: a touch or a click on the texture calls flipcar, which lifts
 * the scene object named Car by 2 units, sets it upright with the identity rotation and unpauses
 * the game.
 */
using UnityEngine;

[System.Serializable]
public class FlipcarBt : MonoBehaviour {
 
	
	public PauseManager pManager;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
        foreach (Touch touch in Input.touches)
        {

            
            if (guiTexture.HitTest(touch.position)  ){
             	float newGAlpha = 0.25F;
		  		Color newSPColor = guiTexture.color;
	    		newSPColor.a = newGAlpha;
	    		guiTexture.color = newSPColor;
				flipcar();
			} 
        }
        
		
		if (Input.GetMouseButtonDown(0) && guiTexture.HitTest(Input.mousePosition)){
			
			float newGAlpha2 = 0.2F;
		  	Color newSPColor2 = guiTexture.color;
	    	newSPColor2.a = newGAlpha2;
	    	guiTexture.color = newSPColor2;
	    	
			flipcar();
		}
	}
	
	public void flipcar()
	{
		
		// This restores full alpha in the same frame the caller dimmed it.
		float newGAlpha = 1;
		Color newSPColor = guiTexture.color;
	    newSPColor.a = newGAlpha;
	    guiTexture.color = newSPColor;
		
		// This needs an active object named Car, and a held touch repeats the lift on every frame.
		GameObject car=GameObject.Find("Car");//not optimal
		car.transform.position= new Vector3(car.transform.position.x , car.transform.position.y+2 , car.transform.position.z);
		car.transform.rotation= Quaternion.identity;
		pManager.UnPauseTheGame();
	}
}
