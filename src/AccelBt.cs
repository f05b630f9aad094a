/*
 * Hold-to-accelerate touch button: each frame resets accel to 0 and alpha to 0.2, then any touch
 * on the texture, in any phase, raises alpha to 0.75 and sets accel to 1.
 */
using UnityEngine;

[System.Serializable]
public class AccelBt : MonoBehaviour {



	public int accel;


	void Update () {
		accel = 0;
		float newGAlpha = 0.2F;
		Color newSPColor = guiTexture.color;
	    newSPColor.a = newGAlpha;
	    guiTexture.color = newSPColor;
		

        foreach (Touch touch in Input.touches)
        {

            
            if (guiTexture.HitTest(touch.position))
            {
             	float newGAlpha2 = 0.75F;
		  		Color newSPColor2 = guiTexture.color;
	    		newSPColor2.a = newGAlpha2;
	    		guiTexture.color = newSPColor2;
	    		accel = 1;
            }
        }
	}
}
