/*
 * Drives an AI car toward a target on the XZ plane using four wheel colliders. Start finds the
 * colliders, the visual wheel transforms, an arrow and two cameras under the "/prefab 03" root,
 * then turns off the arrow and cameras. Each physics step, runCar sets rear-wheel drive or brake
 * torque from the speed, then getSteer turns both front wheels toward the pathway or checkPoint
 * object and lowers grip while turning fast. Each frame, Update places the wheel meshes on the
 * ground and records lastPosition, which the goToResetpoint coroutine compares every three seconds
 * to lift a car that has not moved.
 */
using UnityEngine;
using System.Collections;

public class EnemyCar4 : MonoBehaviour {
	/// <summary>
	/// These are scratch copies for setSlip. WheelFrictionCurve is a struct, so each curve is read,
	/// edited and written back.
	/// </summary>
	WheelFrictionCurve FrontleftCorve;
	WheelFrictionCurve FrontrightCorve;
	WheelFrictionCurve RearleftCorve;
	WheelFrictionCurve RearrightCorve;
	float mySidewayFriction;
	float myForwordFriction;
	/// <summary>
	/// setSlip applies this stiffness to every wheel during a fast turn. setValues sets it to 0.08
	/// sideways and 0.04 forward.
	/// </summary>
	float slipSidewayFriction;
	float slipForwordFriction;
	public float speed = 0;
	public WheelCollider FrontLeftWheel;
	public WheelCollider FrontRightWheel;
	public WheelCollider RearLeftWheel;
	public WheelCollider RearRightWheel;
    public Transform FL;
    public Transform FR;
    public Transform RL;
    public Transform RR; 
    
	public float currentSpeed;
	/// <summary>
	/// Motor torque on both rear wheels while the rounded speed is at or below topSpeed.
	/// </summary>
	public float maxTroque = 70.0f;
	public float revMaxTroque = 70.0f ;

	/// <summary>
	/// In km/h, compared against the rounded speed computed in runCar.
	/// </summary>
	public float topSpeed = 38.0f;
	/// <summary>
	/// Used as brake torque on the rear wheels, not as a rate, once speed exceeds topSpeed.
	/// </summary>
	public float decellarationSpeed = 10.0f;
    public float maxsteer= 40f;
    
    private float speedFactor = 0;
    public  Vector3 centerofMass1;
	public  Rigidbody rb;
    /// <summary>
    /// While false, runCar leaves the wheel torques as they are. Start sets it to true.
    /// </summary>
    public bool runCheck;
    private GameObject arrow;
    private RaycastHit hit;
    private Vector3 resetpoint;
    /// <summary>
    /// beforePosition is the point saved at the last stuck check. Update refreshes lastPosition
    /// every frame.
    /// </summary>
    private Vector3 beforePosition;
    private Vector3 lastPosition;

    public Camera upCam;
    public Camera frontCam;

    void Start () {
        // The first reference point for goToResetpoint. The first check moves the car only if its
        // last position matches this point.
        beforePosition = new Vector3(193, 10, 1066);

        // Started by name so that it can restart itself. Its first check runs three seconds later,
        // after the rest of Start has finished.
        StartCoroutine("goToResetpoint");
      
		GetComponent<Rigidbody> ().centerOfMass = centerofMass1;
		rb = GetComponent<Rigidbody> ();
		// Puts the center of mass 0.8 units down the body's local Y axis.
		centerofMass1 = new Vector3 (0, -0.8f, 0);

		GetComponent<Rigidbody>().centerOfMass = centerofMass1;
       

		// A path beginning with "/" is searched from the scene root, so these lookups do not
		// depend on where this object sits. A collider that is not a WheelCollider becomes null
		// through the as cast.
		FrontLeftWheel = transform.Find ("/prefab 03/Colliders/FL4").GetComponent<Collider> () as WheelCollider;
		FrontRightWheel = transform.Find ("/prefab 03/Colliders/FR4").GetComponent<Collider> () as WheelCollider;
		RearLeftWheel =  transform.Find ("/prefab 03/Colliders/RL4").GetComponent<Collider> () as WheelCollider;
		RearRightWheel =  transform.Find ("/prefab 03/Colliders/RR4").GetComponent<Collider> () as WheelCollider;
        FL = transform.Find("/prefab 03/FLTrans").transform;
        FR = transform.Find("/prefab 03/FRTrans").transform;
        RL = transform.Find("/prefab 03/RLTrans").transform;
        RR = transform.Find("/prefab 03/RRTrans").transform;

        arrow = GameObject.Find("/prefab 03/aerrow2").gameObject;
        arrow.SetActive (false);

        upCam = transform.Find("/prefab 03/UpCamera").GetComponent<Camera>();
        frontCam = transform.Find("/prefab 03/FrontCamera").GetComponent<Camera>();

        upCam.enabled = false;
        frontCam.enabled = false;
        runCheck = true;
		// Must run after the wheel colliders are found, because it reads the rear-right wheel's
		// friction.
		setValues ();
	}



	void setValues()
	{
		mySidewayFriction = RearRightWheel.sidewaysFriction.stiffness;
		myForwordFriction = RearRightWheel.forwardFriction.stiffness;
        slipSidewayFriction = 0.08f;
        slipForwordFriction = 0.04f;



    }

	/// <summary>
	/// Writes one forward and one sideways stiffness to all four wheels. The friction properties
	/// return struct copies, so assigning to the stiffness of a property directly would not
	/// compile. Each curve is copied, changed and assigned back.
	/// </summary>
	void setSlip(float currentForwordFriction,float currentSidewayFriction )
	{
		FrontleftCorve = FrontLeftWheel.forwardFriction;
		FrontrightCorve = FrontRightWheel.forwardFriction;
		RearleftCorve = RearLeftWheel.forwardFriction;
		RearrightCorve = RearRightWheel.forwardFriction;

		FrontleftCorve.stiffness = currentForwordFriction;
		FrontrightCorve.stiffness = currentForwordFriction;
		RearleftCorve.stiffness = currentForwordFriction;
		RearrightCorve.stiffness = currentForwordFriction;


		FrontLeftWheel.forwardFriction = FrontleftCorve;
		FrontRightWheel.forwardFriction= FrontrightCorve;
		RearLeftWheel.forwardFriction= RearleftCorve;
		RearRightWheel.forwardFriction = RearrightCorve; 


		FrontleftCorve = FrontLeftWheel.sidewaysFriction;
		FrontrightCorve = FrontRightWheel.sidewaysFriction;
		RearleftCorve =  RearLeftWheel.sidewaysFriction;
		RearrightCorve = RearRightWheel.sidewaysFriction;

		FrontleftCorve.stiffness = 	currentSidewayFriction;
		FrontrightCorve.stiffness = 	currentSidewayFriction;
		RearleftCorve.stiffness = 	currentSidewayFriction;
		RearrightCorve.stiffness = 	currentSidewayFriction;

		FrontLeftWheel.sidewaysFriction = FrontleftCorve;
		FrontRightWheel.sidewaysFriction = FrontrightCorve;
		RearLeftWheel.sidewaysFriction = RearleftCorve;
		RearRightWheel.sidewaysFriction = RearrightCorve;

	}

	/// <summary>
	/// Torque is updated before steering each physics step.
	/// </summary>
	void FixedUpdate () {
        runCar();
        getSteer();
	}


	public void getSteer(){
		// All three lookups by tag run every physics step. With no Player-tagged object, steering
		// and friction are left untouched.
		GameObject player = GameObject.FindGameObjectWithTag ("Player");
        GameObject checkPoint = GameObject.FindGameObjectWithTag("checkPoint");
        GameObject pathway = GameObject.FindGameObjectWithTag("pathway");
        float newSteer = 0;

        if (player) {
            float tx = 0;
            float tz = 0;
            // A pathway-tagged object takes priority over the checkPoint as the target.
            if (pathway)
            {
                tx = pathway.transform.position.x;
                tz = pathway.transform.position.z;
            }
            else
            {
                tx = checkPoint.transform.position.x;
                tz = checkPoint.transform.position.z;
            }
           
            // Target height is replaced by the car's own height, so relativePos.x measures only how
            // far left or right the target lies.
            Vector3 relativePos = transform.InverseTransformPoint(tx, transform.position.y, tz);

            // Obstacle checks happen only when the saved terrain setting is 3.
            int terrain = PlayerPrefs.GetInt("terrain");
            if (terrain == 3)
            {
                // Casts 20 units straight ahead. On an Obstacles hit, the car yaws 120 degrees at
                // once and newSteer stays 0, so the wheels straighten for that step.
                if (Physics.Raycast(transform.position, transform.forward, out hit, 20))
                {
                    if (hit.collider.gameObject.CompareTag("Obstacles"))
                    {
                        float y = transform.rotation.eulerAngles.y;
                        transform.rotation = Quaternion.AngleAxis(y + 120f, Vector3.up);

                    }
                    else
                    {
                        newSteer = maxsteer * (relativePos.x / relativePos.magnitude);
                    }

                }
                else
                {
                    // relativePos.x / relativePos.magnitude runs from -1 to 1, so steering stays within
                    // ±maxsteer; a target 10 units right and 10 ahead gives 40 × 0.707 ≈ 28 degrees.
                    newSteer = maxsteer * (relativePos.x / relativePos.magnitude);
                }
            }
            else
            {
                newSteer = maxsteer * (relativePos.x / relativePos.magnitude);
            }
           
	
			// When steering is beyond 6 degrees either way and speed is above 6 units per second,
			// the wheels get the low slip stiffness so the car slides. Otherwise stiffness returns
			// to 1 on both axes.
			if(newSteer < -6 && GetComponent<Rigidbody>().velocity.magnitude > 6){
				setSlip(slipForwordFriction,slipSidewayFriction);
			}else if(newSteer > 6 && GetComponent<Rigidbody>().velocity.magnitude > 6){
				setSlip(slipForwordFriction,slipSidewayFriction);
			}
			else{
				setSlip(1f,1f);
			}

          
    
                                  
			// Both front wheels share the same angle, and the rear wheels never steer.
			FrontLeftWheel.steerAngle = newSteer;
			FrontRightWheel.steerAngle = newSteer;
          

        }

	}

	public void runCar(){
		// Velocity in metres per second times 3.6 gives km/h, rounded to a whole number. At 10.9
		// m/s this is 39.24, rounded to 39, which is above 38, so the car brakes. At 10 m/s it is
		// 36 and the car drives.
		speed = GetComponent<Rigidbody> ().velocity.magnitude * 3.6f;
		speed = Mathf.Round (speed);
			
		if (runCheck) {
			if (speed <= topSpeed) {
				
				RearLeftWheel.motorTorque = maxTroque;
				RearRightWheel.motorTorque = maxTroque;
				RearLeftWheel.brakeTorque = 0;
				RearRightWheel.brakeTorque = 0;
			
			} else {
				
				RearLeftWheel.motorTorque = 0;
				RearRightWheel.motorTorque = 0;
				RearLeftWheel.brakeTorque = decellarationSpeed;
				RearRightWheel.brakeTorque = decellarationSpeed;
				
			}
		}
	}

    void Update()
    {
        
        wheelPossision();
		// Recorded after the wheels are placed, so goToResetpoint always compares against the
		// latest frame's position.
		lastPosition = transform.position;
    }


    /// <summary>
    /// For each wheel, casts a ray down the collider's local up axis for the wheel radius plus
    /// suspension travel. On a hit, the visual wheel's center goes one radius above the contact
    /// point, so the mesh rests on the ground. With no hit, it hangs at full suspension extension.
    /// Only positions change, never rotations.
    /// </summary>
    public void wheelPossision()
    {
        RaycastHit hit;
        Vector3 wheelPos;

        if (Physics.Raycast(FrontLeftWheel.transform.position, -FrontLeftWheel.transform.up, out hit, FrontLeftWheel.radius + FrontLeftWheel.suspensionDistance))
        {
            wheelPos = hit.point + FrontLeftWheel.transform.up * FrontLeftWheel.radius;
        }
        else
        {
            wheelPos = FrontLeftWheel.transform.position - FrontLeftWheel.transform.up * FrontLeftWheel.suspensionDistance;
        }
        FL.transform.position = wheelPos;


        if (Physics.Raycast(RearLeftWheel.transform.position, -RearLeftWheel.transform.up, out hit, RearLeftWheel.radius + RearLeftWheel.suspensionDistance))
        {
            wheelPos = hit.point + RearLeftWheel.transform.up * RearLeftWheel.radius;
        }
        else
        {
            wheelPos = RearLeftWheel.transform.position - RearLeftWheel.transform.up * RearLeftWheel.suspensionDistance;
        }
        RL.transform.position = wheelPos;



        if (Physics.Raycast(FrontRightWheel.transform.position, -FrontRightWheel.transform.up, out hit, FrontRightWheel.radius + FrontRightWheel.suspensionDistance))
        {
            wheelPos = hit.point + FrontRightWheel.transform.up * FrontRightWheel.radius;
        }
        else
        {
            wheelPos = FrontRightWheel.transform.position - FrontRightWheel.transform.up * FrontRightWheel.suspensionDistance;
        }
        FR.transform.position = wheelPos;



        if (Physics.Raycast(RearRightWheel.transform.position, -RearRightWheel.transform.up, out hit, RearRightWheel.radius + RearRightWheel.suspensionDistance))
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
	/// Every three seconds, if lastPosition equals the saved point under Unity's approximate
	/// Vector3 equality, the car is moved to that point shifted 1 on X, 15 up and 1 on Z. For
	/// example, stuck at (200, 5, 300) it lands at (201, 20, 301). Otherwise the saved point
	/// becomes lastPosition.
	/// </summary>
	IEnumerator goToResetpoint(){
		Debug.Log ("inside"); 
		yield return new WaitForSeconds (3);
		if (beforePosition == lastPosition) {
			beforePosition.x = beforePosition.x + 1;
			beforePosition.y = beforePosition.y + 15;
			beforePosition.z = beforePosition.z + 1;
			transform.position = beforePosition;
		} else {
			beforePosition = lastPosition;
		}
		// Launches a new run by name before this one ends, so the check keeps repeating.
		StartCoroutine("goToResetpoint");
	}
}
