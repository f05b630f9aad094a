/*
 * Anti-roll bar for a wheel pair: each physics step pushes the more compressed side up and the
 * other side down, in proportion to their difference in suspension travel.
 */
using UnityEngine;

[System.Serializable]
public class Antiroll_Bar : MonoBehaviour {


	
	public WheelCollider WheelL;
	public WheelCollider WheelR;
	public float AntiRoll = 5000.0f;
	
	// Update is called once per frame
	void Update () {
	
	}
    void FixedUpdate()
    {
        WheelHit hit ;
   
        // A value of 1 means fully extended, and an airborne wheel keeps it.
        float travelL = 1.0f;
        float travelR = 1.0f;
       
        var groundedL = WheelL.GetGroundHit(out hit);
        if (groundedL)
            travelL = (-WheelL.transform.InverseTransformPoint(hit.point).y - WheelL.radius) / WheelL.suspensionDistance;
       
        var groundedR = WheelR.GetGroundHit(out hit);
        if (groundedR)
            travelR = (-WheelR.transform.InverseTransformPoint(hit.point).y - WheelR.radius) / WheelR.suspensionDistance;
       
        // Travel is the contact depth below the hub minus the radius, over the suspension length;
        // e.g. left 0.5 and right 1.0 give -2500 at AntiRoll 5000, which lifts the left and
        // presses the right down.
        var antiRollForce = (travelL - travelR) * AntiRoll;
       
        if (groundedL)
            rigidbody.AddForceAtPosition(WheelL.transform.up * -antiRollForce,
                   WheelL.transform.position);
        if (groundedR)
            rigidbody.AddForceAtPosition(WheelR.transform.up * antiRollForce,
                   WheelR.transform.position);
    }
}
