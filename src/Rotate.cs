/*
 * Starts at a random fraction of speed, then spins by speed degrees per second.
 */
using UnityEngine;

[System.Serializable]
public class Rotate : MonoBehaviour {
public Vector3 speed;
void Start () {
	transform.Rotate(speed*Random.Range(0.0f,1.0f));
}
void Update () {
	transform.Rotate(speed*Time.deltaTime);
}
}
