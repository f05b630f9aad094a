using UnityEngine;

[System.Serializable]
public class DelayedLoad : MonoBehaviour {
	public string levelToLoad;

	// Use this for initialization
	void Start () {
		// Loads the scene name stored in GameManager, ignoring this component's own levelToLoad
		// field.
		Application.LoadLevel(GameManager.levelToLoad);
	}
	

}
