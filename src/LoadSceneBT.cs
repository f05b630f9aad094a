using UnityEngine;
using System.Collections;

[System.Serializable]
public class LoadSceneBT : MonoBehaviour {
	public string SceneToLoad;
	public AudioSource ClickSound;
	public bool clicked;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {

		float newGAlpha = 1;
		Color newSPColor = guiTexture.color;
	    newSPColor.a = newGAlpha;
	    guiTexture.color = newSPColor;

        
		
		// Held mouse button, not only a press: clicked keeps a held button from starting a
		// coroutine each frame.
		if (Input.GetMouseButton(0) && guiTexture.HitTest(Input.mousePosition) && !clicked){
			
			clicked = true;
			float newGAlpha2 = 0.1F;
		  	Color newSPColor2 = guiTexture.color;
	    	newSPColor2.a = newGAlpha2;
	    	guiTexture.color = newSPColor2;
	    	StartCoroutine(ChargeScene(SceneToLoad));
		}
		
		foreach (Touch touch in Input.touches)
        {
           
            // The HitTest method checks to see if the 2nd parameter which the touch.position is "on" the 1st parameter which
            // is the AttachedObject (i.e. the buttons GUITexture).
            if (guiTexture.HitTest(touch.position)  && touch.phase == TouchPhase.Began && !clicked){
          
		  		clicked = true;
		  		float newGAlpha3 = 0.1F;
		  		
		  		Color newSPColor3 = guiTexture.color;
	    		newSPColor3.a = newGAlpha3;
	    		guiTexture.color = newSPColor3;
	    		
             	StartCoroutine(ChargeScene(SceneToLoad));
	    		
			} 
        }
	}
	 
	public System.Collections.IEnumerator ChargeScene(string levelToLoad) {
		ClickSound.Play ();
		 yield return new WaitForSeconds(0.5F);
		 
		 // Uses SceneToLoad rather than the parameter; the two match for the calls shown.
		 GameManager.levelToLoad = SceneToLoad;
		 Application.LoadLevel("loading");
		 
	}

}
