/*
 * Eases a camera after the object named "Car" each frame once everything has moved. The camera's
 * yaw and height are damped toward the car's yaw and the car's height plus an offset. It is then
 * placed a fixed distance behind the car along that damped yaw and turned to look at the car.
 */
using UnityEngine;

[System.Serializable]
public class cameraController : MonoBehaviour{
//Damping chase camera script
//Uses two target points, one faster than the other to get the 'easing forward' effect
//Item - Description - Type - Value to use
public Transform target = null;//object car following - transform - car
private bool orbit = false;//device for the future, not implemented - boolean - default to false
public float distance = 10.0f;//distance between camera and car - float - depends on scale
private float maxDistance;//distance between camera and car - float - depends on scale
public float height = 5.0f; public float heightDamping = 2.0f;//height controlling camera Y
public float rotationDamping = 3.0f;//amount of damping in rotation used to emulate easing
public float xSpeed = 250.0f; public float ySpeed = 120.0f;
public int yMinLimit = -20; public int yMaxLimit = 80;//rotation limits for X and Y
private float x = 0.0f; private float y = 0.0f;//rotation for X axis
//------------------------------------------------------------------------------------
public virtual void  Start (){
	Vector3 angles = transform.eulerAngles;
	x = angles.y;  y = angles.x;
    maxDistance = distance;
    // Replaces any target set in the inspector. GameObject.Find returns null when nothing is named
    // "Car", and reading .transform on that null fails before LateUpdate ever runs.
    target = GameObject.Find("Car").transform;
}
public virtual void  LateUpdate (){
		//Damping chase camera script
		//Uses two target points, one faster than the other to get the 'easing forward' effect
		// Damp the rotation around the y-axis
		var wantedRotationAngle = target.eulerAngles.y;
		var wantedHeight = target.position.y + height;		
		var currentRotationAngle = transform.eulerAngles.y;
		var currentHeight = transform.position.y;
		// Damp the rotation around the y-axis
		currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
		// Damp the height
		currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);
		var currentRotation = Quaternion.Euler(0, currentRotationAngle, 0); 		
		// Set the position of the camera on the x-z plane to:
		// distance meters behind the target
		transform.position = target.position;
		// Steps back from the car by distance along the damped yaw. With yaw 0 and distance 10,
		// the camera sits 10 units toward -z from the car before its height is set.
		transform.position -= currentRotation * Vector3.forward * distance;
		// Set the height of the camera
		transform.position = new Vector3(transform.position.x, currentHeight, transform.position.z);		
		// Always look at the target
		transform.LookAt(target);
	}
/// <summary>
/// Wraps the angle by 360 at most once and then clamps it. For example, -370 becomes -10 and is
/// then limited to [min, max].
/// </summary>
public static float ClampAngle (float angle, float min, float max)  {
		if (angle < -360) angle += 360;
		if (angle > 360) angle -= 360;
		return Mathf.Clamp (angle, min, max);
	}
}
