/*
 * Check-in button: alpha resets to 1 each frame, and a touch that starts on the texture dims it to
 * 0.5, calls Heyzap.checkin and plays ClickSound; TouchPhase.Began limits this to once per tap.
 */
using UnityEngine;

[System.Serializable]
public class HeyzapCheckin : MonoBehaviour {
	public AudioSource ClickSound; 
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {

		float newGAlpha = 1;
		Color newSPColor = guiTexture.color;
	    newSPColor.a = newGAlpha;
	    guiTexture.color = newSPColor;

        foreach (Touch touch in Input.touches)
        {

            
            if (guiTexture.HitTest(touch.position)  && touch.phase == TouchPhase.Began){
             	float newGAlpha2 = 0.5F;
		  		Color newSPColor2 = guiTexture.color;
	    		newSPColor2.a = newGAlpha2;
	    		guiTexture.color = newSPColor2;
	    		
	    		Heyzap.checkin();
	    		ClickSound.Play();
			} 
        }
		
	}
}
