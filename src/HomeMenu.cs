/*
 * Home menu actions: goToGarage waits half a second, stores "selectCar" in GameManager.levelToLoad
 * and opens the loading scene, which then loads the stored scene; goToUrl only logs.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class HomeMenu : MonoBehaviour {
 

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		

	}
	
	public void goToGarage() {
		StartCoroutine(ChargeScene("selectCar"));
	}
	 
	public void goToUrl() {
		Debug.Log ("Ouverture page sponsor");
	}
	
	public System.Collections.IEnumerator ChargeScene(string levelToLoad) {
		
		 yield return new WaitForSeconds(0.5F);
		 
		 GameManager.levelToLoad = levelToLoad;
		 Application.LoadLevel("loading");
		 
	}
}
