using UnityEngine;

[System.Serializable]
public class AutoRotate : MonoBehaviour {

	public float speed = 6;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		transform.Rotate (Vector3.up * (Time.deltaTime*speed), Space.World);
	}
}
