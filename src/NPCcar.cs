using UnityEngine;

 [System.Serializable]
    public class WheelsNPC
    {
        public WheelCollider collider;
        public Transform wheelPref;
        public bool driveWheel;
        //Enables power on this wheel.
        public bool steerWheel;
        //Activates local angle for this wheel.
        public bool rearWheel;
        //Activates brakes on this wheel.
        public int lastSkidmark = -1;
        //An id for the skidmark this wheel is using - used to skip over empty slots in the skidmarks array.
        public float rotationValue;
        //Local running value to increment and reset tire roll rotation.

        public WheelsNPC()
        {
        }
    }

/// <summary>
/// Drives only the look of a background car: wheel meshes follow their colliders and skidmarks are
/// drawn when the tyres slip.
/// </summary>
[System.Serializable]
public class NPCcar : MonoBehaviour
{
    #region Variables

    private Transform tr;
    public WheelsNPC[] wheels;

    #region Wheel
    public float maxWheelAngle = 25.0F;
    //Maximum wheel angle in degrees.
    private float currentWheelAngle;
    //Class-scale variable used to increment the angle as the wheel turns.
    private float velocity;
    #endregion

    #region Engine Constants

    public float power = 600.0F;
    //Turning power to the wheel.
    private float enginePower;
    public float maxPower = 1000.0F;
    public float minPower = 600.0F;
    public float breakPower = 1000.0F;
    private float currentRPM;
    //Revolutions per minute of the engine.
    public float[] gears;
    //A simple list with the speed of each gear. Current gear is the key number, speed is value.
    private int currentGear;

    #endregion

    private int driveWheels;
    //Drive wheels available on this car

    private Skidmarks skid;
    //A reference to the Skidmarks object for drawing
    private float slip = 1.0F;
    //Amount of force to use for audio and drawing skidmarks.

    #endregion

    public virtual void Start()
    {
        // if using skid marks, we assign the object to our variable.
        skid = (Skidmarks)UnityEngine.Object.FindObjectOfType(typeof(Skidmarks));
        tr = transform;
        // Lowering and moving the center of mass forward makes the body less likely to roll; each
        // axis is read back and reassigned because centerOfMass is a copy.
        Vector3 centerOfMass = rigidbody.centerOfMass;
        centerOfMass.y = -0.8F;
        rigidbody.centerOfMass = centerOfMass;
        centerOfMass = rigidbody.centerOfMass;
        centerOfMass.z = 0.2F;
        rigidbody.centerOfMass = centerOfMass;
        for (int i = 0; i < wheels.Length; i++)
        {
            if (wheels[i].driveWheel) driveWheels++;
        }
    }
    
    public virtual void FixedUpdate()
    {
    }

    public virtual void Update()
    {
        for (int i = 0; i < wheels.Length; i++)
        {
            RaycastHit hit = default(RaycastHit);
            Transform t = wheels[i].wheelPref;
            Vector3 pos = wheels[i].collider.transform.TransformPoint(wheels[i].collider.center);
            // The wheel mesh sits on the ground where the ray hits within suspension plus radius,
            // otherwise it hangs at full suspension travel.
            if (Physics.Raycast(pos, -wheels[i].collider.transform.up, out hit, wheels[i].collider.suspensionDistance + wheels[i].collider.radius))
                t.position = hit.point + (wheels[i].collider.transform.up * wheels[i].collider.radius);
            else t.position = pos - (wheels[i].collider.transform.up * wheels[i].collider.suspensionDistance);
            t.rotation = (wheels[i].collider.transform.rotation * Quaternion.Euler(wheels[i].rotationValue, wheels[i].collider.steerAngle, 0));
            // rpm * 6 turns revolutions per minute into degrees per second: 360 / 60 = 6.
            wheels[i].rotationValue = wheels[i].rotationValue + wheels[i].collider.rpm * 6 * Time.deltaTime;
            //Update scripts for drawing skidmarks and audio
            WheelHit wheelHit = new WheelHit ();
            wheels[i].collider.GetGroundHit(out wheelHit);
            // Thresholds scale with Time.timeScale so slow motion needs proportionally less slip;
            // at 0.5 sideways slip above 4 is enough.
            if ((Mathf.Abs(wheelHit.sidewaysSlip) > (8 * Time.timeScale) && skid && wheels[i].collider.isGrounded) || (Mathf.Abs(wheelHit.forwardSlip) > (0.3F * Time.timeScale) && skid && wheels[i].collider.isGrounded))  //This is the value used to determine when to start emitting tire skids
            {
                //Adds a tire skid at the wheelHit.point on the road with a direction of the wheelHit.normal, an intensity modified by the wheel's skidFactor, and an id to indicate that this wheel was the last one to be used for a skidmark
                //so that no gaps appear if this isn't the last skidmark in the object.
                wheels[i].lastSkidmark = skid.AddSkidMark(wheelHit.point, wheelHit.normal, 1, wheels[i].lastSkidmark);
                // Example: a sideways slip of 35 gives slip 0.5.
                slip = Mathf.Abs(wheelHit.sidewaysSlip) / 70;   //Creates a divider to modify the amount of force you feel - to not break any eardrums
            }
            else
            {
                // -1 ends the current mark, so the next slip starts a new one instead of joining
                // across the gap.
                wheels[i].lastSkidmark = -1;
                slip = 0;
            }
        }
    }
}
