/*
 * Drives the car and scores drifting. FixedUpdate reads input only once LevelManager.gameStarted
 * is set: touch buttons on Android and iPhone, keyboard axes elsewhere. It then sets torque,
 * steering, braking and friction for each wheel and shifts gears from the averaged drive-wheel
 * RPM. Update places the visible wheels, detects skids from ground-hit slip, lays skid marks and
 * raises the level score. Update writes slip and isSkidding. FixedUpdate reads slip to loosen
 * grip, and OnTriggerEnter reads isSkidding to decide whether an arch sets off fireworks.
 */
using UnityEngine;

[System.Serializable]
public class Wheels {
	public WheelCollider collider = null;
	public Transform wheelPref = null;
	public bool driveWheel = false;
	public bool steerWheel = false;
	public bool rearWheel = false;
	/// <summary>
	/// -1 means no mark is in progress. Update stores AddSkidMark's return here so the next mark
	/// joins the same trail.
	/// </summary>
	public int lastSkidmark = -1;
	public bool isSkiding;
	/// <summary>
	/// The visible wheel's spin angle in degrees, built up in Update.
	/// </summary>
	public float rotationValue;
	public bool notGrounded;
}

[System.Serializable]
public class carMotor : MonoBehaviour { 

	Transform tr = null;
	public Wheels[] wheels = null;
	public float maxWheelAngle = 25.0f;//Degrees
	private float currentWheelAngle;
	
	//Variable to pass in SmoothDamp (used to simulate quick inertia)
	private float velocity;
	
	/// <summary>
	/// Motor torque per drive wheel is power × current gear ratio × gas.
	/// </summary>
	public float power = 600.0f;
	private float enginePower = 0.0f;
	/// <summary>
	/// enginePower above maxPower shifts up one gear, and below minPower shifts down one.
	/// </summary>
	public float maxPower = 1000.0f;
	public float minPower = 600.0f;
	public float breakPower = 1000.0f;
	/// <summary>
	/// Start writes these into the rigidbody's centre of mass y and z.
	/// </summary>
	public float decalY = -0.4f;
	public float decalZ = 0.2f;
	/// <summary>
	/// Speed threshold, in rounded rigidbody speed, above which skidding adds to the level score
	/// and lights the indicator.
	/// </summary>
	public int mimskidspeed = 21;
	private float currentRPM = 0;

	public float[] gears = null;
	private int currentGear = 0;
	
	/// <summary>
	/// Divides the summed RPM. With no drive wheel it is 0, and 0/0 gives NaN.
	/// </summary>
	private int driveWheels;

	private Skidmarks skid;
	/// <summary>
	/// Set by Update from sideways slip, or to 0 when a wheel is not skidding, and read by
	/// FixedUpdate as (1 - slip) to weaken grip. It starts at 1.
	/// </summary>
	private float slip = 1.0f;
	

	private bool oneWheelIsSkinding;
	
	
	
	
	
	private int score = 0;
	
	// You may hate me for that, but I have to do that ASAP or my partner will hate me more
	private bool isSkidding;
	private GUIText SpeedGUI;
	public int SpeedINT = 0;
	private int KMHSpeed;
	
	// Skid Indicator
	public GUITexture skidIndicator;
	
	// Score
	public GUIText ScoreGui;
	
	
	// LEVEL MANAGER to up da score
	public LevelManager levelmanager;
	
	// Buttons for mobile
	public RightBT rightvalue;
	public LeftBT leftvalue;
	public AccelBt accelvalue;
	public BrakeBt brakevalue;
	
	// Fireworks parents system
	public GameObject FeuxArtifice,FeuxGauche,FeuxDroite,FeuxAvant,FeuxAR,explosionSound;
	
	
	/// <summary>
	/// Reset to 0 every physics step. Keyboard axes give values from -1 to 1, and touch buttons
	/// give exactly -1, 0 or 1.
	/// </summary>
	public float gas, side;
	
	public bool forMobile;
	
	
	// AUDIO
	public AudioSource EngineIdle;
	public AudioSource EngineSound;
	public AudioSource contactAudio;
	public AudioSource gearAudio;
	public AudioSource[] audioSkid;
	
	
	public bool airTime;
	public int airBonus;

	public GUIText AirTimeText;
	
	public ParticleSystem plus100BillBoard;
	
	
	
	//------------------------------------------------------------------------------------
	public virtual void Awake(){
		skidIndicator=GameObject.Find("SkidIndicator").GetComponent<GUITexture>();
		ScoreGui=GameObject.Find("Score").GetComponent<GUIText>();
		levelmanager=GameObject.Find("LevelManager").GetComponent<LevelManager>();
		rightvalue=GameObject.Find("RightBt").GetComponent<RightBT>();
		leftvalue=GameObject.Find("LeftBT").GetComponent<LeftBT>();
		accelvalue=GameObject.Find("AccelBt").GetComponent<AccelBt>();
		brakevalue=GameObject.Find("BrakeBt").GetComponent<BrakeBt>();
		FeuxArtifice=GameObject.Find("FeuxArtifice");
		FeuxGauche=GameObject.Find("FeuxGauche");
		FeuxDroite=GameObject.Find("FeuxDroit");
		FeuxAvant=GameObject.Find("FeuxAvant");
		FeuxAR=GameObject.Find("FeuxAR");
		explosionSound=GameObject.Find("ExplosionSound");
	}
	
	
	public virtual void Start() {
		if(Application.platform==RuntimePlatform.Android || Application.platform==RuntimePlatform.IPhonePlayer){forMobile=true;}
		else{forMobile=false;}
		
		skid = FindObjectOfType(typeof(Skidmarks)) as Skidmarks;
		
		tr = transform;
		
		// centerOfMass is a struct property, so each change is made on a copy and written back.
		Vector3 centerOfMass = GetComponent<Rigidbody>().centerOfMass;
		centerOfMass.y = decalY;
		GetComponent<Rigidbody>().centerOfMass = centerOfMass;
		centerOfMass = GetComponent<Rigidbody>().centerOfMass;
		centerOfMass.z = decalZ;
		GetComponent<Rigidbody>().centerOfMass = centerOfMass;
		
		for(int i = 0; i < wheels.Length; i++)
			if(wheels[i].driveWheel)
			driveWheels++;
	}
	

	public virtual	void FixedUpdate(){	
	
		gas = 0; 
		side = 0;
		
	
		if(LevelManager.gameStarted==true){
			if(forMobile){
				if(accelvalue.accel==1){gas=1;}
				// Brake is checked after accelerate, so pressing both gives reverse. Left likewise
				// wins over right.
				if(brakevalue.brake==1){gas=-1;}
				if(rightvalue.right==1){side=1;}
				if(leftvalue.left==1){side=-1;}
			}else{
				gas = Input.GetAxis("Vertical");
				side = Input.GetAxis("Horizontal");
			}
		}else{
			gas=0;
			side=0;
		}
		
		
		
		float speed=GetComponent<Rigidbody>().velocity.magnitude;
		SpeedINT=Mathf.RoundToInt(speed);
		
		if(side != 0)
			currentWheelAngle = Mathf.SmoothDamp(currentWheelAngle, (maxWheelAngle - maxWheelAngle*speed/100) * side, ref velocity, 0.2f *Time.timeScale); 
		else{
			 currentWheelAngle = Mathf.SmoothDamp(currentWheelAngle, 0, ref velocity, 0.1f *Time.timeScale);
			 // Snaps to straight once the angle is within 3°, so the wheels settle exactly at 0.
			 if(Mathf.Abs(currentWheelAngle) < 3) currentWheelAngle = 0;
		}
			
			
		currentRPM = 0;
		
		float forwardSpeed=speed/100;
		//----------------------------------------------------------------------------
		for(int i = 0; i < wheels.Length; i++) {
			//Accelerate until max power is reached
			if(wheels[i].driveWheel) {
				// For example, 600 × a ratio of 2 × full gas gives 1200 torque. RPM is summed for
				// the average below.
				wheels[i].collider.motorTorque = power * gears[currentGear] * gas;
				currentRPM += wheels[i].collider.rpm;}
			//Steer wheel angle according to swipe
			if(wheels[i].steerWheel)
				wheels[i].collider.steerAngle = currentWheelAngle;
				
			//Brake when rolling in the opposite direction of gas or free to roll if no input
			if(gas/(Mathf.Abs(gas)) == -wheels[i].collider.rpm/Mathf.Abs((wheels[i].collider.rpm)))
				wheels[i].collider.brakeTorque = breakPower;
			else
				wheels[i].collider.brakeTorque = 0;
				
			// skid
			if(Input.GetKey(KeyCode.Space))
				if(wheels[i].rearWheel)
				{
					wheels[i].collider.brakeTorque=2300;
				
					// Sideways grip falls with speed and slip. At speed 10, forwardSpeed is 0.1,
					// so with no slip this is 0.027 - 0.015 = 0.012; from speed 18 it is 0.
					float sideStiff=Mathf.Max(0f,0.027f-forwardSpeed*0.15f)*(1-slip) *Time.timeScale;
					WheelFrictionCurve curveValues=wheels[i].collider.sidewaysFriction;
					curveValues.stiffness=sideStiff;
					wheels[i].collider.sidewaysFriction=curveValues;
					
					float fwdStiff=0.2f*(1-slip/2) *Time.timeScale;
					WheelFrictionCurve fwdcurveValues=wheels[i].collider.forwardFriction;
					fwdcurveValues.stiffness=fwdStiff;
					wheels[i].collider.forwardFriction=fwdcurveValues;

				}else{
					
					float sideStiffFront=Mathf.Max(0f,0.027f-forwardSpeed*0.15f)*(1-slip) *Time.timeScale;
					WheelFrictionCurve curveValuesFront=wheels[i].collider.sidewaysFriction;
					curveValuesFront.stiffness=sideStiffFront;
					wheels[i].collider.sidewaysFriction=curveValuesFront;
					
					// Non-rear wheels keep more forward grip under Space (0.73) than rear wheels
					// (0.2).
					float fwdStiffFront=0.73f*(1-slip/2) *Time.timeScale;
					WheelFrictionCurve fwdcurveValuesFront=wheels[i].collider.forwardFriction;
					fwdcurveValuesFront.stiffness=fwdStiffFront;
					wheels[i].collider.forwardFriction=fwdcurveValuesFront;
				}
			else
				{
					
					
					// Without Space, all wheels use these values, whatever their flags.
					float sideStiffRear=Mathf.Max(0f,0.024f-forwardSpeed*0.05f)*(1-slip) *Time.timeScale;
					WheelFrictionCurve curveValuesRear=wheels[i].collider.sidewaysFriction;
					curveValuesRear.stiffness=sideStiffRear;
					wheels[i].collider.sidewaysFriction=curveValuesRear;
					
					float fwdStiffRear=0.93f*(1-slip/2) *Time.timeScale;
					WheelFrictionCurve fwdcurveValuesRear=wheels[i].collider.forwardFriction;
					fwdcurveValuesRear.stiffness=fwdStiffRear;
					wheels[i].collider.forwardFriction=fwdcurveValuesRear;
				}
				//--------------------------------------------------------------------
		}
		currentRPM /= driveWheels;
		
		
		//Calculate the engine power that drives the velocity
		enginePower = Mathf.Abs(currentRPM * gears[currentGear]);
		
		// 300 average RPM gives pitch 0.5.
		EngineSound.pitch=Mathf.Abs(currentRPM/600);
		
		
		//Shift up/down gear
		if(enginePower > maxPower && currentGear < gears.Length - 1)
		{
			currentGear += 1;
			if(gearAudio.isPlaying==false)
		 	{
		 		gearAudio.Play();
			}				
		}
		if(enginePower < minPower && currentGear > 0)
		{
			if(gearAudio.isPlaying==false)
		 	{
		 		gearAudio.Play();
			}
			currentGear -= 1;
		}
		
			
			// Runs once per skidding wheel each step. updateScore shows levelmanager.score, which
			// Update raises.
			for(int i = 0; i < wheels.Length; i++)
			if(wheels[i].isSkiding) { 
				score++;
			updateScore();
			}
	}
	
	
	public virtual void Update() {   
		//Skid marks generation
		int i = 0;
		// i is declared outside the loop so the indicator loop below can reuse it.
		for(; i < wheels.Length; i++) {
			//Get all the wheel info we need to work with
			RaycastHit hit;
			var wheel = wheels[i].wheelPref;
			var localPos =  wheels[i].collider.transform.TransformPoint(wheels[i].collider.center);
			// Casts from the collider centre down through suspension plus radius. On a hit the
			// wheel sits one radius above the ground, otherwise at full suspension drop.
			if ( Physics.Raycast (localPos, -wheels[i].collider.transform.up, out hit, wheels[i].collider.suspensionDistance + wheels[i].collider.radius)){
				wheel.position = hit.point + wheels[i].collider.transform.up * wheels[i].collider.radius;}
			else{
				wheel.position =  localPos - wheels[i].collider.transform.up * wheels[i].collider.suspensionDistance;}
				
			//Use wheelcollider data to make the visual wheel rotate
			wheel.rotation= wheels[i].collider.transform.rotation * Quaternion.Euler(wheels[i].rotationValue, wheels[i].collider.steerAngle, 0);
			// RPM × 360/60 = 6 degrees per second for each RPM.
			wheels[i].rotationValue += wheels[i].collider.rpm * 6 *Time.deltaTime;
			
			//Wheel friction relevated
			WheelHit wheelHit;  
			
			wheels[i].collider.GetGroundHit(out wheelHit);
			// Stores GetGroundHit's result, which is true when the wheel is touching ground.
			wheels[i].notGrounded=wheels[i].collider.GetGroundHit(out wheelHit);
			//Generate skidmarks when skidding
			if((((Mathf.Abs(wheelHit.sidewaysSlip) > 8.0f * Time.timeScale) &&
				skid && wheels[i].collider.isGrounded) ||
		 		 ((Mathf.Abs(wheelHit.forwardSlip) > .3f * Time.timeScale) &&
				skid && wheels[i].collider.isGrounded))) {
					
					
					
				//Passing 1 will make this singular, passing 0 will cause it to generate multiple skids along this median
				wheels[i].lastSkidmark = skid.AddSkidMark(wheelHit.point, wheelHit.normal, 1.0f, wheels[i].lastSkidmark);
				// Sideways slip 14 gives 0.2. Since slip is shared, the last wheel handled in the
				// loop sets the value FixedUpdate uses.
				slip = Mathf.Abs(wheelHit.sidewaysSlip)/70;
				
				if(SpeedINT>(mimskidspeed)){
				// Adds 1 per skidding wheel per frame, so the total depends on frame rate.
				levelmanager.score=levelmanager.score+1;
				}
				
				if(audioSkid[i].isPlaying==false)
				{
		 		audioSkid[i].Play();
				}
				
				wheels[i].isSkiding = true;
			}else{
				// Ends the skid trail, clears slip and pauses this wheel's skid sound. audioSkid
				// needs at least one entry per wheel.
				wheels[i].isSkiding = false;
				wheels[i].lastSkidmark = -1;
				
				slip = 0.0f;
				
				//skid audio
				
					audioSkid[i].Pause();
			}}
				// True only when some wheel skids while speed is above mimskidspeed.
				isSkidding=false;
				for(i = 0; i < wheels.Length; i++)
				if(wheels[i].isSkiding) {
					if(SpeedINT>(mimskidspeed)){isSkidding=true;}
					break;
				}
				
				// The indicator is fully opaque while drifting fast and fades to alpha 0.15
				// otherwise.
				if(isSkidding==true){
					int colAlphaact = 1;
					Color skidcol = skidIndicator.color;
					skidcol.a=colAlphaact;
					skidIndicator.color=skidcol;
				}else{
					float colAlphaDes = 0.15f;
					Color skidcol2=skidIndicator.color;
					skidcol2.a=colAlphaDes;
					skidIndicator.color=skidcol2;
				}
		}

	
 /// <summary>
 /// An arch counts only while isSkidding is true. The fireworks move to it, its four emitters
 /// restart, the explosion plays, and the arch is destroyed so it cannot count twice. Each entry
 /// into a crate trigger adds one to PackFounded.
 /// </summary>
 public virtual void OnTriggerEnter(Collider other) {
    if(other.gameObject.tag == "Arche")
    { 
    	
    	if(isSkidding==true){
    	//fireworks & destruction	
    	FeuxArtifice.transform.position=other.gameObject.transform.position;
    	// Clearing before Play restarts each emitter from empty.
    	FeuxAvant.particleSystem.Clear();
    	FeuxAR.particleSystem.Clear();
    	FeuxDroite.particleSystem.Clear();
    	FeuxGauche.particleSystem.Clear();
    	
    	FeuxDroite.particleSystem.Play();
    	FeuxGauche.particleSystem.Play();
    	FeuxAvant.particleSystem.Play();
    	FeuxAR.particleSystem.Play();
    	explosionSound.transform.position=other.gameObject.transform.position;
    	explosionSound.GetComponent<AudioSource>().Play();
    	Destroy(other.gameObject);
    	plus100BillBoard.Emit(1);
    	levelmanager.ArkCollected=levelmanager.ArkCollected+1;
    	}
    }else{
    	if(other.gameObject.tag=="Crates"){
    		
    		levelmanager.PackFounded=levelmanager.PackFounded+1;
    	}
    	
    }
}
 
 
 
 //contactAudio
  public virtual void OnCollisionEnter(Collision coll) {
  	
  	// The contact sound is not restarted while it is still playing.
  	if(contactAudio.isPlaying==false)
    {
		contactAudio.Play();
	}
  	}
	
	
	public virtual void updateScore(){
ScoreGui.text=levelmanager.score.ToString();
}
	}
