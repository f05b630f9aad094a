/*
 * Orbit camera for showing a car: the yaw grows 30 degrees per second from -45, the camera eases
 * toward a point 5 units from the target at height 1.25, and it always faces the target's ground
 * point at y = 0.
 */
using UnityEngine;

[System.Serializable]
public class CarCamAround : MonoBehaviour 
{
	

	public Transform target;
	float distance 			   = 5.0f;
	float heightDamping 	   = 2.0f;
	float rotationDamping 	   = 3.0f;


	Vector3 lastPos 		   = Vector3.zero;
	private Vector3 currentVelocity = Vector3.zero;

	private float wantedRotationAngle;

	public float rot = 0;
 
	
	void LateUpdate() 
	{
		if (!target) return;
		
		Vector3 velocity = (target.position - lastPos)/Time.deltaTime;
		velocity.y = 0;  
		lastPos = target.position;
		
		
		rot+=Time.deltaTime;
		wantedRotationAngle = -45-rot*30;
		float wantedHeight  = 1.25f;
		
		float currentRotationAngle = transform.eulerAngles.y;  
		float currentHeight = transform.position.y;
		
		currentRotationAngle = wantedRotationAngle;
   
		currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);

		

		Quaternion currentRotation 	 = Quaternion.Euler (0, currentRotationAngle, 0);
   
		Vector3 cameraTarget =  target.position;
		
		// At angle -45 the offset is 5 × (-0.707, 0, 0.707), so the camera aims for target +
		// (3.54, 0, -3.54).
		cameraTarget  -= currentRotation * Vector3.forward  * distance;
		cameraTarget.y = currentHeight;
		
		transform.position = Vector3.Lerp(transform.position, cameraTarget, Time.deltaTime*10);
		
		Vector3 temp = target.position;
		temp.y = 0;

		transform.LookAt(temp); 
	}
}
