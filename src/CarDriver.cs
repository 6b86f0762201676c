/*
 * Drives a player car with Unity WheelColliders. Start reads the chosen car index from
 * PlayerPrefs, binds the wheel colliders, wheel meshes and cameras of the matching "prefab 0N"
 * scene object, and sets that car's torque and speed limits. Each frame Update runs moveCar, which
 * turns key or on-screen button state into rear-wheel torque, brakes, front steering and friction
 * changes. It then runs wheelPossision, which places the wheel meshes, and passes the speed to the
 * BGSound component on the SoundMaster object. The UI button handlers only flip the flags that
 * moveCar reads, a self-restarting coroutine lifts a car whose recorded position has not changed
 * for five seconds, and CameraClick cycles between views.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class CarDriver : MonoBehaviour {

	/// <summary>
	/// Scratch copies of friction curves. WheelFrictionCurve is a struct, so setSlip edits these
	/// copies and writes them back, reusing the same four fields first for the forward curves and
	/// then for the sideways curves.
	/// </summary>
	private WheelFrictionCurve FrontleftCorve;
	private WheelFrictionCurve FrontrightCorve;
	private WheelFrictionCurve RearleftCorve;
	private WheelFrictionCurve RearrightCorve;
	/// <summary>
	/// Stiffness read from the rear-right wheel once in setValues, before any slip change is
	/// applied.
	/// </summary>
	private float mySidewayFriction;
	private float myForwordFriction;
	/// <summary>
	/// Low stiffness values passed to setSlip while skidding or handbraking: forward 0.04, sideways
	/// 0.08.
	/// </summary>
	private float slipSidewayFriction;
	private float slipForwordFriction;

	public Camera upCam, frontCam, mainCam;
	/// <summary>
	/// View index that CameraClick cycles 0 → 1 → 2 → 0.
	/// </summary>
	private int camIndex = 0;

	/// <summary>
	/// Inspector defaults; Start overwrites maxTroque, revMaxTroque, topSpeed and
	/// decellarationSpeed for car indices 0 to 4.
	/// </summary>
	public float maxTroque = 30f;
	public float revMaxTroque = 20f;
	public float topSpeed = 70f;
	public float decellarationSpeed = 15f;
	/// <summary>
	/// Body speed in km/h, recomputed each frame in moveCar and handed to BGSound by Update.
	/// </summary>
	public float speed = 0.0f;
	/// <summary>
	/// Steer angle range for the keyboard/button branch of moveCar: lowspeedSteer at rest, falling
	/// toward highspeedsteer as speed rises.
	/// </summary>
	public float lowspeedSteer = 30.0f;
	public float highspeedsteer = 5.0f;
	private float slide = 25000;

	public WheelCollider FrontLeftWheel;
	public WheelCollider FrontRightWheel;
	public WheelCollider RearLeftWheel;
	public WheelCollider RearRightWheel;

	public Transform FL;
	public Transform FR;
	public Transform RL;
	public Transform RR;

	/// <summary>
	/// Steer flags for control mode 0, where the steer angle itself comes from currentsteer.
	/// </summary>
	public bool leftCheck;
	public bool rightCheck;
	/// <summary>
	/// Set by the touch handlers below; moveCar reads them alongside the arrow keys.
	/// </summary>
	private bool forCheck;
	private bool revCheck;

	/// <summary>
	/// Steer flags for the other control mode, set by leftDown/rightDown and cleared by
	/// leftUp/rightUp.
	/// </summary>
	public bool leftCheck1;
	public bool rightCheck1;

	float currentSpeed1, currentsteer1;
	/// <summary>
	/// currentsteer is applied as the steer angle in control mode 0 and written by the Lerp in the
	/// other mode; currentSpeed is a rounded estimate from the rear-left wheel's rpm.
	/// </summary>
	public float currentSpeed, currentsteer;
	private float speedFactor;
	public Vector3 centerofMass1;
	public Rigidbody rb;
	public bool staight;

	void Awake(){

	}

	// Use this for initialization
	void Start () {

		// Seed for the stuck check in goToResetpoint; the first comparison happens five seconds
		// after Start.
		beforePosition = new Vector3(193,10,1066);
		StartCoroutine("goToResetpoint");
		// Forces control mode 0 on every start, so moveCar takes the leftCheck/rightCheck branch
		// unless the preference is changed afterwards.
		PlayerPrefs.SetInt("control123",0);

		camIndex = 0;

		int carSelect = PlayerPrefs.GetInt("car_seleted");
		int terrain = PlayerPrefs.GetInt("terrain");

		// Each branch binds one car's hierarchy by absolute path, since a leading slash makes Find
		// search from the scene root. For any index other than 0 to 4 no branch runs and the
		// inspector values stay.
		if (carSelect == 0){
			
			staight = true;
			GetComponent<Rigidbody>().centerOfMass = centerofMass1;
			rb = GetComponent<Rigidbody>();
			// The centre of mass ends up 0.8 units below the body origin, whatever centerofMass1
			// held before.
			centerofMass1 = new Vector3( 0f,-0.8f,0f);
			GetComponent<Rigidbody>().centerOfMass= centerofMass1;
			FrontLeftWheel = transform.Find("/prefab 00/Colliders/FL1").GetComponent<Collider>()as WheelCollider;
			FrontRightWheel = transform.Find("/prefab 00/Colliders/FR1").GetComponent<Collider>()as WheelCollider;
			RearLeftWheel = transform.Find("/prefab 00/Colliders/RL1").GetComponent<Collider>()as WheelCollider;
			RearRightWheel = transform.Find("/prefab 00/Colliders/RR1").GetComponent<Collider>()as WheelCollider;
			FL = transform.Find("/prefab 00/FLTrans").transform;
			FR = transform.Find("/prefab 00/FRTrans").transform;
			RL = transform.Find("/prefab 00/RLTrans").transform;
			RR = transform.Find("/prefab 00/RRTrans").transform;

			upCam = transform.Find("/prefab 00/UpCamera").GetComponent<Camera>();
			frontCam = transform.Find("/prefab 00/FrontCamera").GetComponent<Camera>();

			// Per-car tuning: across indices 0 to 4, forward torque rises from 550 to 1050 and top
			// speed from 30 to 50 km/h.
			maxTroque = 550;
	   		topSpeed = 30;
	    	revMaxTroque = 400;
	    	decellarationSpeed = 20.0f;

		} else if (carSelect == 1){
			
			staight = true;
			GetComponent<Rigidbody>().centerOfMass = centerofMass1;
			rb = GetComponent<Rigidbody>();
			centerofMass1 = new Vector3( 0f,-0.8f,0f);
			GetComponent<Rigidbody>().centerOfMass= centerofMass1;
			FrontLeftWheel = transform.Find("/prefab 01/Colliders/FL2").GetComponent<Collider>()as WheelCollider;
			FrontRightWheel = transform.Find("/prefab 01/Colliders/FR2").GetComponent<Collider>()as WheelCollider;
			RearLeftWheel = transform.Find("/prefab 01/Colliders/RL2").GetComponent<Collider>()as WheelCollider;
			RearRightWheel = transform.Find("/prefab 01/Colliders/RR2").GetComponent<Collider>()as WheelCollider;
			FL = transform.Find("/prefab 01/FLTrans").transform;
			FR = transform.Find("/prefab 01/FRTrans").transform;
			RL = transform.Find("/prefab 01/RLTrans").transform;
			RR = transform.Find("/prefab 01/RRTrans").transform;

			upCam = transform.Find("/prefab 01/UpCamera").GetComponent<Camera>();
			frontCam = transform.Find("/prefab 01/FrontCamera").GetComponent<Camera>();

			maxTroque = 750;
	   		topSpeed = 35;
	    	revMaxTroque = 200;
	    	decellarationSpeed = 25.0f;
	    
		} else if (carSelect == 2){
			
			staight = true;
			GetComponent<Rigidbody>().centerOfMass = centerofMass1;
			rb = GetComponent<Rigidbody>();
			centerofMass1 = new Vector3( 0f,-0.8f,0f);
			GetComponent<Rigidbody>().centerOfMass= centerofMass1; 
			FrontLeftWheel = transform.Find("/prefab 02/Colliders/FL3").GetComponent<Collider>()as WheelCollider;
			FrontRightWheel = transform.Find("/prefab 02/Colliders/FR3").GetComponent<Collider>()as WheelCollider;
			RearLeftWheel = transform.Find("/prefab 02/Colliders/RL3").GetComponent<Collider>()as WheelCollider;
			RearRightWheel = transform.Find("/prefab 02/Colliders/RR3").GetComponent<Collider>()as WheelCollider;
			FL = transform.Find("/prefab 02/FLTrans").transform;
			FR = transform.Find("/prefab 02/FRTrans").transform;
			RL = transform.Find("/prefab 02/RLTrans").transform;
			RR = transform.Find("/prefab 02/RRTrans").transform;

			upCam = transform.Find("/prefab 02/UpCamera").GetComponent<Camera>();
			frontCam = transform.Find("/prefab 02/FrontCamera").GetComponent<Camera>();

			maxTroque = 850;
	   		topSpeed = 40;
	    	revMaxTroque = 70;
	    	decellarationSpeed = 30.0f;
	    
	    }else if (carSelect == 3){
			
			staight = true;
			GetComponent<Rigidbody>().centerOfMass = centerofMass1;
			rb = GetComponent<Rigidbody>();
			centerofMass1 = new Vector3( 0f,-0.8f,0f);
			GetComponent<Rigidbody>().centerOfMass= centerofMass1;
			FrontLeftWheel = transform.Find("/prefab 03/Colliders/FL4").GetComponent<Collider>()as WheelCollider;
			FrontRightWheel = transform.Find("/prefab 03/Colliders/FR4").GetComponent<Collider>()as WheelCollider;
			RearLeftWheel = transform.Find("/prefab 03/Colliders/RL4").GetComponent<Collider>()as WheelCollider;
			RearRightWheel = transform.Find("/prefab 03/Colliders/RR4").GetComponent<Collider>()as WheelCollider;
			FL = transform.Find("/prefab 03/FLTrans").transform;
			FR = transform.Find("/prefab 03/FRTrans").transform;
			RL = transform.Find("/prefab 03/RLTrans").transform;
			RR = transform.Find("/prefab 03/RRTrans").transform;

			upCam = transform.Find("/prefab 03/UpCamera").GetComponent<Camera>();
			frontCam = transform.Find("/prefab 03/FrontCamera").GetComponent<Camera>();

			maxTroque = 950;
	   		topSpeed = 45;
	    	revMaxTroque = 200;
	    	decellarationSpeed = 35.0f;
	    
	    }else if (carSelect == 4){
			
			staight = true;
			GetComponent<Rigidbody>().centerOfMass = centerofMass1;
			rb = GetComponent<Rigidbody>();
			centerofMass1 = new Vector3( 0f,-0.8f,0f);
			GetComponent<Rigidbody>().centerOfMass= centerofMass1;
			FrontLeftWheel = transform.Find("/prefab 04/Colliders/FL5").GetComponent<Collider>()as WheelCollider;
			FrontRightWheel = transform.Find("/prefab 04/Colliders/FR5").GetComponent<Collider>()as WheelCollider;
			RearLeftWheel = transform.Find("/prefab 04/Colliders/RL5").GetComponent<Collider>()as WheelCollider;
			RearRightWheel = transform.Find("/prefab 04/Colliders/RR5").GetComponent<Collider>()as WheelCollider;
			FL = transform.Find("/prefab 04/FLTrans").transform;
			FR = transform.Find("/prefab 04/FRTrans").transform;
			RL = transform.Find("/prefab 04/RLTrans").transform;
			RR = transform.Find("/prefab 04/RRTrans").transform;

			upCam = transform.Find("/prefab 04/UpCamera").GetComponent<Camera>();
			frontCam = transform.Find("/prefab 04/FrontCamera").GetComponent<Camera>();

			maxTroque = 1050;
	   		topSpeed = 50;
	    	revMaxTroque = 200;
	    	decellarationSpeed = 40.0f;
	    
	    }
		// Only the main camera starts enabled, which matches camIndex 0 in CameraClick.
		mainCam = transform.Find("/Main Camera").GetComponent<Camera>();

		mainCam.enabled = true;
		upCam.enabled = false;
		frontCam.enabled = false;
		// Has to run after the wheels are bound, because it reads the rear-right collider.
		setValues();
	}

	/// <summary>
	/// Records the rear-right wheel's starting stiffness and fixes the slip values used while
	/// skidding.
	/// </summary>
	private void setValues() {

		mySidewayFriction = this.RearRightWheel.sidewaysFriction.stiffness;
		myForwordFriction = this.RearRightWheel.forwardFriction.stiffness;
		slipSidewayFriction = 0.08f;
		slipForwordFriction = 0.04f;
	}

	/// <summary>
	/// Applies one forward stiffness and one sideways stiffness to all four wheels. The curve
	/// properties return struct copies, so each curve is read, changed and assigned back; changing
	/// the copy alone would leave the wheel as it was.
	/// </summary>
	private void setSlip(float currentForwordFriction, float currentSidewayFriction) {

		this.FrontleftCorve = this.FrontLeftWheel.forwardFriction;
		this.FrontrightCorve = this.FrontRightWheel.forwardFriction;
		this.RearleftCorve = this.RearLeftWheel.forwardFriction;
		this.RearrightCorve = this.RearRightWheel.forwardFriction;
		this.FrontleftCorve.stiffness = currentForwordFriction;
		this.FrontrightCorve.stiffness = currentForwordFriction;
		this.RearleftCorve.stiffness = currentForwordFriction;
		this.RearrightCorve.stiffness = currentForwordFriction;
		this.FrontLeftWheel.forwardFriction = this.FrontleftCorve;
		this.FrontRightWheel.forwardFriction = this.FrontrightCorve;
		this.RearLeftWheel.forwardFriction = this.RearleftCorve;
		this.RearRightWheel.forwardFriction = this.RearrightCorve;
		
		this.FrontleftCorve = this.FrontLeftWheel.sidewaysFriction;
		this.FrontrightCorve = this.FrontRightWheel.sidewaysFriction;
		this.RearleftCorve = this.RearLeftWheel.sidewaysFriction;
		this.RearrightCorve = this.RearRightWheel.sidewaysFriction;
		this.FrontleftCorve.stiffness = currentSidewayFriction;
		this.FrontrightCorve.stiffness = currentSidewayFriction;
		this.RearleftCorve.stiffness = currentSidewayFriction;
		this.RearrightCorve.stiffness = currentSidewayFriction;
		this.FrontLeftWheel.sidewaysFriction = this.FrontleftCorve;
		this.FrontRightWheel.sidewaysFriction = this.FrontrightCorve;
		this.RearLeftWheel.sidewaysFriction = this.RearleftCorve;
		this.RearRightWheel.sidewaysFriction = this.RearrightCorve;
	}
	
	// Update is called once per frame
	void Update () {
		moveCar();
		wheelPossision();

		// SoundMaster is looked up every frame; the speed passed here is the one moveCar has just
		// computed.
		GameObject soundManager = GameObject.Find ("SoundMaster");
		BGSound bgsound = soundManager.GetComponent <BGSound> ();
		bgsound.CurentSpeed = speed;

		// Recorded after the frame's movement so that goToResetpoint can tell whether the car
		// moved since its last check.
		lastPosition = transform.position;

	}

	/// <summary>
	/// Keeps each wheel mesh on the ground by casting a ray down the collider's up axis over radius
	/// plus suspension travel. On a hit the mesh centre sits one radius above the hit point; on a
	/// miss it hangs at full suspension extension. Example: radius 0.4, suspensionDistance 0.3 and
	/// ground 0.5 below give a 0.7 ray and a mesh 0.1 below the collider, and with no ground it
	/// sits 0.3 below. Only position is set, not rotation.
	/// </summary>
	public void wheelPossision(){
		RaycastHit hit;
		Vector3 wheelPos;

		if (Physics.Raycast(FrontLeftWheel.transform.position, -FrontLeftWheel.transform.up, out hit, FrontLeftWheel.radius
         + FrontLeftWheel.suspensionDistance))
        {
            wheelPos = hit.point + FrontLeftWheel.transform.up * FrontLeftWheel.radius;
        }
        else
        {
            wheelPos = FrontLeftWheel.transform.position - FrontLeftWheel.transform.up * FrontLeftWheel.suspensionDistance;
        }
        FL.transform.position = wheelPos;

        if (Physics.Raycast(RearLeftWheel.transform.position, -RearLeftWheel.transform.up, out hit, RearLeftWheel.radius
         + RearLeftWheel.suspensionDistance))
        {
            wheelPos = hit.point + RearLeftWheel.transform.up * RearLeftWheel.radius;
        }
        else
        {
            wheelPos = RearLeftWheel.transform.position - RearLeftWheel.transform.up * RearLeftWheel.suspensionDistance;
        }
        RL.transform.position = wheelPos;

        if (Physics.Raycast(FrontRightWheel.transform.position, -FrontRightWheel.transform.up, out hit, FrontRightWheel.radius
         + FrontRightWheel.suspensionDistance))
        {
            wheelPos = hit.point + FrontRightWheel.transform.up * FrontRightWheel.radius;
        }
        else
        {
            wheelPos = FrontRightWheel.transform.position - FrontRightWheel.transform.up * FrontRightWheel.suspensionDistance;
        }
        FR.transform.position = wheelPos;

        if (Physics.Raycast(RearRightWheel.transform.position, -RearRightWheel.transform.up, out hit, RearRightWheel.radius
         + RearRightWheel.suspensionDistance))
        {
            wheelPos = hit.point + RearRightWheel.transform.up * RearRightWheel.radius;
        }
        else
        {
            wheelPos = RearRightWheel.transform.position - RearRightWheel.transform.up * RearRightWheel.suspensionDistance;
        }
        RR.transform.position = wheelPos;
	}

	/// <summary>
	/// The order matters: drive torque comes first, then steering and friction, then the space
	/// handbrake, which overrides the torque and friction chosen earlier in the same frame.
	/// </summary>
	public void moveCar(){

		GameObject soundManager = GameObject.Find ("SoundMaster");
		BGSound bgsound = soundManager.GetComponent <BGSound> ();

		int sound = PlayerPrefs.GetInt ("soundImage");

		// Forward wins when forward and reverse inputs are both held.
		if (forCheck || Input.GetKey("up"))
		{
		
				// Rim speed in km/h with 3 in place of pi: 2*3*r is the circumference, rpm*60
				// gives revolutions per hour, and /1000 gives kilometres. With radius 0.5 and 300
				// rpm: 6*0.5*300*60/1000 = 54.
				currentSpeed = 2 * 3 * RearLeftWheel.radius * RearLeftWheel.rpm * 60 / 1000;
				currentSpeed = Mathf.Round(currentSpeed);
				// Rigidbody velocity is in metres per second; multiplying by 3.6 gives km/h, the
				// unit topSpeed is compared in.
				speed = GetComponent<Rigidbody>().velocity.magnitude * 3.6f;

				// At or under the limit, the rear wheels get full torque plus an extra push of the
				// same magnitude on the body. Above it, the motor is cut and decellarationSpeed is
				// applied as brake torque.
				if(speed <= topSpeed){

					RearLeftWheel.motorTorque = maxTroque;
					RearRightWheel.motorTorque = maxTroque;
					rb.AddForce(transform.forward*maxTroque);
					RearLeftWheel.brakeTorque = 0;
					RearRightWheel.brakeTorque = 0;
				}else{
					RearLeftWheel.motorTorque = 0;
					RearRightWheel.motorTorque = 0;
					RearLeftWheel.brakeTorque = decellarationSpeed;
					RearRightWheel.brakeTorque = decellarationSpeed;
				}

		}
		else if(revCheck || Input.GetKey("down"))
		{

				currentSpeed = 2 * 3 * RearLeftWheel.radius * RearLeftWheel.rpm * 60 / 1000;
				currentSpeed = Mathf.Round(currentSpeed);
				speed = GetComponent<Rigidbody>().velocity.magnitude * 3.6f;
				
				// The limit uses speed magnitude regardless of direction, so reversing is capped
				// at the same topSpeed as driving forward.
				if(speed <= topSpeed){
					RearLeftWheel.motorTorque = ((revMaxTroque)*(-1));
					RearRightWheel.motorTorque = ((revMaxTroque)*(-1));
					RearLeftWheel.brakeTorque = 0;
					RearRightWheel.brakeTorque = 0;
					rb.AddForce(transform.forward*(revMaxTroque*(-1)));
				}else{
					RearLeftWheel.motorTorque = 0;
					RearRightWheel.motorTorque = 0;
					RearLeftWheel.brakeTorque = decellarationSpeed;
					RearRightWheel.brakeTorque = decellarationSpeed;
				}
			
		}else{
			// With no throttle the car coasts against a brake torque of decellarationSpeed.
			speed = GetComponent<Rigidbody>().velocity.magnitude * 3.6f;
			RearLeftWheel.motorTorque = 0;
			RearRightWheel.motorTorque = 0;
			RearLeftWheel.brakeTorque = decellarationSpeed;
			RearRightWheel.brakeTorque = decellarationSpeed;
		}

		int control = PlayerPrefs.GetInt("control123");

		// Mode 0 applies currentsteer as given; the other mode computes the angle from speed.
		if(control == 0){
			if(leftCheck){

				speedFactor = GetComponent<Rigidbody>().velocity.magnitude / topSpeed ;
				currentsteer1 = currentsteer;
				FrontLeftWheel.steerAngle = currentsteer; 
				FrontRightWheel.steerAngle = currentsteer; 

				// Skidding needs a left angle beyond -6 degrees and more than 8 m/s (28.8 km/h).
				// All four wheels then drop to the slip stiffness, and the skid sound starts
				// unless the soundImage preference is 1.
				if(currentsteer1 < -6){
					if(GetComponent<Rigidbody>().velocity.magnitude > 8) {

						setSlip(slipForwordFriction,slipSidewayFriction);

						if (sound != 1) {
							bgsound.skiddingOn();
						}
					}else {
						
						// At 8 m/s or less, even a sharp turn keeps full grip: stiffness 1 on
						// every wheel.
						setSlip(1f,1f);

						if (sound != 1) {
							bgsound.skiddingOff();
						}
					}
				}else {
						
					setSlip(1f,1f);

					if (sound != 1) {
						bgsound.skiddingOff();
					}
				}
					
			}else if(rightCheck )
			{
				
				speedFactor = GetComponent<Rigidbody>().velocity.magnitude / topSpeed ;
				currentsteer1 = currentsteer;
					
				FrontLeftWheel.steerAngle = currentsteer;
				FrontRightWheel.steerAngle = currentsteer;

				// Mirror of the left case: the angle must exceed +6 degrees.
				if(currentsteer > 6){
					if(GetComponent<Rigidbody>().velocity.magnitude > 8) {

						setSlip(slipForwordFriction,slipSidewayFriction);

						if (sound != 1) {
							bgsound.skiddingOn();
						}

					}else {
						
						setSlip(1f,1f);

						if (sound != 1) {
							bgsound.skiddingOff();
						}
					}
				}else {
						
					setSlip(1f,1f);

					if (sound != 1) {
						bgsound.skiddingOff();
					}
				}			
					
		 	} else {
				// With no steer flag, the wheels straighten, currentsteer resets to 0 and grip
				// returns to 1.
				FrontLeftWheel.steerAngle = 0;
				FrontRightWheel.steerAngle = 0;
				currentsteer = 0;

				setSlip(1f,1f);

				if (sound != 1) {
					bgsound.skiddingOff();
				}
			}
		}
		else {

			if(leftCheck1 || Input.GetKey("left"))
			{
	
				// The angle shrinks with speed. Mathf.Lerp clamps its factor to 0..1, so with
				// topSpeed 30, a speed of 5 m/s gives 5/30*2.8 ≈ 0.47 and an angle of 30 - 25*0.47
				// ≈ 18.3 degrees. From about 10.7 m/s upward the angle stays at highspeedsteer.
				speedFactor = GetComponent<Rigidbody>().velocity.magnitude / topSpeed ;
				speedFactor = speedFactor*2.8f;
				currentsteer = Mathf.Lerp(lowspeedSteer, highspeedsteer, speedFactor);
				// Left steering is the negative steer angle.
				FrontLeftWheel.steerAngle = currentsteer * -1;
				FrontRightWheel.steerAngle = currentsteer * -1;

		}else if(rightCheck1 || Input.GetKey("right"))
		{

			speedFactor = GetComponent<Rigidbody>().velocity.magnitude / topSpeed ;

			speedFactor = speedFactor*2.8f;

			currentsteer = Mathf.Lerp(lowspeedSteer, highspeedsteer, speedFactor);
			FrontLeftWheel.steerAngle = currentsteer * 1;
			FrontRightWheel.steerAngle = currentsteer * 1;
		} else {
			 // No input centres the front wheels but leaves friction as it was.
			 FrontLeftWheel.steerAngle = 0;
			FrontRightWheel.steerAngle = 0;
		}

	}

		// Handbrake: rear brake torque of 20000 with the motor off, plus slip stiffness on all
		// wheels.
		if( Input.GetKey("space"))
		{
			RearLeftWheel.brakeTorque = 20000;
			RearRightWheel.brakeTorque = 20000;
			RearLeftWheel.motorTorque = 0;
			RearRightWheel.motorTorque = 0;
			setSlip(slipForwordFriction, slipSidewayFriction);
		}

	}

	/// <summary>
	/// UI press/release handlers. The forward pair also tells BGSound whether the car is
	/// accelerating; the reverse pair only sets revCheck.
	/// </summary>
	public void touchDownForword(){
		forCheck = true;

		GameObject soundManager = GameObject.Find ("SoundMaster");
		BGSound bgsound = soundManager.GetComponent <BGSound> ();
		bgsound.IsACCELARATING = true;
	}
	public void touchUpForword(){
		forCheck = false;

		GameObject soundManager = GameObject.Find ("SoundMaster");
		BGSound bgsound = soundManager.GetComponent <BGSound> ();
		bgsound.IsACCELARATING = false;
	}
	public void touchDownBack(){
		revCheck = true;
	}
	public void touchUpBack(){
		revCheck = false;
	}


	/// <summary>
	/// Steering buttons for the non-zero control mode; mode 0 reads leftCheck/rightCheck instead.
	/// </summary>
	public void leftDown(){
		leftCheck1 = true;
	}
	public void leftUp(){
		leftCheck1 = false;
	}
	public void rightDown(){
		rightCheck1 = true;
	}
	public void rightUp(){
		rightCheck1 = false;
	}

	///////////////////////// CheckPoint And Daimond ////////////////// 

	public int countCheckPointPlayer;
	public int countCheckPointEnemy;
	/// <summary>
	/// Incremented by DaimondRotation each time the player takes a pickup.
	/// </summary>
	public int countDaimond;

	public Text youText;
	public Text compititorText;
	public Text daimondText;

	private GameObject arrow7;
	private GameObject arrow8;
	private GameObject arrow9;
	private GameObject arrow10;
	private GameObject arrow11;
	private GameObject arrow12;

	Quaternion rotation;
	public GameObject[] g1;
	Vector3 resetpoint;
	/// <summary>
	/// beforePosition is the position seen at the previous stuck check; lastPosition is refreshed
	/// by every Update.
	/// </summary>
	Vector3 beforePosition;
	Vector3 lastPosition;

	/// <summary>
	/// Every five seconds, compares the latest frame position with the one stored at the previous
	/// check. If they match under Unity's Vector3 ==, which tolerates tiny differences, the car is
	/// moved 10 units up; otherwise the new position becomes the reference. Each run starts the
	/// next one by name just before ending, so one check is pending at a time.
	/// </summary>
	IEnumerator goToResetpoint(){
		Debug.Log("inside");
		yield return new WaitForSeconds(5.0f);

		if(beforePosition == lastPosition)
		{
			lastPosition.y = lastPosition.y + 10;
			transform.position = lastPosition;

		}else {
			beforePosition = lastPosition;
		}

		StartCoroutine("goToResetpoint");

	}

	//Camera
	public void CameraClick() {
		
		// Cycles 0 → 1 → 2 → 0. Index 2 keeps the main camera and switches its follow script to
		// angl -1; upCam itself is never enabled here.
		camIndex = camIndex + 1;

		if (camIndex >= 3) {
			camIndex = 0;
		}

		if (camIndex == 2) {

			Debug.Log("up cam");
			mainCam.enabled = true;
			GameObject maincam = GameObject.Find ("Main Camera");
			upCarCameraFollw covercam = maincam.GetComponent<upCarCameraFollw> ();
			// angl on upCarCameraFollw picks the view angle: -1 for the high view, 0 for the normal chase
			// view.
			covercam.angl = -1;
			frontCam.enabled = false;
		} else if (camIndex == 1) {
			Debug.Log("close cam");
			mainCam.enabled = false;
			upCam.enabled = false;
			// Index 1 shows only the front camera.
			frontCam.enabled = true;
		}else {
			
			Debug.Log("main cam");
			mainCam.enabled = true;
			GameObject maincam = GameObject.Find ("Main Camera");
			upCarCameraFollw covercam = maincam.GetComponent<upCarCameraFollw> ();
			covercam.angl = 0;
			upCam.enabled = false;
			frontCam.enabled = false;
		}

	}

}
