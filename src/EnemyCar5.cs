/*
 * Controls an AI opponent car that drives toward a target using four wheel colliders found under
 * the "/prefab 04" root. Start sets a lowered center of mass, looks up the colliders, the wheel
 * meshes, an arrow and two cameras, and turns the arrow and cameras off. Each physics step, runCar
 * chooses between rear-wheel drive and braking, then getSteer points the front wheels at a pathway
 * or checkPoint object and cuts friction in sharp, fast turns. Each frame, Update moves the wheel
 * meshes onto the ground and saves the position that the goToResetpoint coroutine checks every
 * three seconds to rescue a stuck car.
 */
using UnityEngine;
using System.Collections;

public class EnemyCar5 : MonoBehaviour {
	/// <summary>
	/// Temporary curves for setSlip. The struct friction properties are copied into these, edited,
	/// then assigned back.
	/// </summary>
	WheelFrictionCurve FrontleftCorve;
	WheelFrictionCurve FrontrightCorve;
	WheelFrictionCurve RearleftCorve;
	WheelFrictionCurve RearrightCorve;
	float mySidewayFriction;
	float myForwordFriction;
	/// <summary>
	/// Low stiffness used in sharp, fast turns: 0.08 sideways and 0.04 forward, set in setValues.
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
	/// Rear-wheel motor torque while the rounded speed is at or below topSpeed.
	/// </summary>
	public float maxTroque = 80.0f;
	public float revMaxTroque = 80.0f ;
	/// <summary>
	/// A km/h limit. runCar brakes once the rounded speed goes above it.
	/// </summary>
	public float topSpeed = 43.0f;
	/// <summary>
	/// Applied as rear brake torque when over topSpeed.
	/// </summary>
	public float decellarationSpeed = 10.0f;
    public float maxsteer= 40f;
    
    private float speedFactor = 0;
    public  Vector3 centerofMass1;
	public  Rigidbody rb;
    private RaycastHit hit;
    private Vector3 resetpoint;
    private Vector3 beforePosition;
    /// <summary>
    /// lastPosition is written by Update each frame. beforePosition holds the point from the
    /// previous three-second check.
    /// </summary>
    private Vector3 lastPosition;
    /// <summary>
    /// Gates all torque changes in runCar. Start enables it.
    /// </summary>
    public bool runCheck;
    private GameObject arrow;
    public Camera upCam;
    public Camera frontCam;
    void Start () {
        beforePosition = new Vector3(193, 10, 1066);
    
        // The coroutine waits three seconds before its first check, so the lookups below are
        // finished by then.
        StartCoroutine("goToResetpoint");
       
		GetComponent<Rigidbody> ().centerOfMass = centerofMass1;
		rb = GetComponent<Rigidbody> ();
		// Moves the center of mass 0.8 units down on the body's local Y axis.
		centerofMass1 = new Vector3 (0, -0.8f, 0);

		GetComponent<Rigidbody>().centerOfMass = centerofMass1;
      

		// Lookups starting with "/" begin at the scene root. If the found collider is not a
		// WheelCollider, the as cast gives null.
		FrontLeftWheel = transform.Find ("/prefab 04/Colliders/FL5").GetComponent<Collider> () as WheelCollider;
		FrontRightWheel = transform.Find ("/prefab 04/Colliders/FR5").GetComponent<Collider> () as WheelCollider;
		RearLeftWheel =  transform.Find ("/prefab 04/Colliders/RL5").GetComponent<Collider> () as WheelCollider;
		RearRightWheel =  transform.Find ("/prefab 04/Colliders/RR5").GetComponent<Collider> () as WheelCollider;
        
        FL = transform.Find("/prefab 04/FLTrans").transform;
        FR = transform.Find("/prefab 04/FRTrans").transform;
        RL = transform.Find("/prefab 04/RLTrans").transform;
        RR = transform.Find("/prefab 04/RRTrans").transform;
 
        arrow = GameObject.Find("/prefab 04/aerrow2").gameObject;
        arrow.SetActive (false);

        upCam = transform.Find("/prefab 04/UpCamera").GetComponent<Camera>();
        frontCam = transform.Find("/prefab 04/FrontCamera").GetComponent<Camera>();

        upCam.enabled = false;
        frontCam.enabled = false;
        runCheck = true;
		// Runs after the wheels are found, since it reads the rear-right wheel's friction.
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
	/// Gives all four wheels the same forward and sideways stiffness. Each friction curve is a
	/// struct returned by value, so it is copied, changed and written back.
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
	/// Drive or brake torque is set first, then steering.
	/// </summary>
	void FixedUpdate () {
        runCar();
        getSteer();
	}

	public void getSteer(){
		// Tag searches repeat every physics step. Without a Player-tagged object, steering and
		// friction stay as they were.
		GameObject player = GameObject.FindGameObjectWithTag ("Player");
        GameObject checkPoint = GameObject.FindGameObjectWithTag("checkPoint");
        GameObject pathway = GameObject.FindGameObjectWithTag("pathway");
        float newSteer = 0;
        if (player)
        {
            float tx = 0;
            float tz = 0;
            // The pathway object is preferred as the target, and the checkPoint is used only when
            // no pathway exists.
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
            
            // The target's height is swapped for the car's own, so relativePos.x measures only the
            // sideways offset.
            Vector3 relativePos = transform.InverseTransformPoint(tx, transform.position.y, tz);   
			

            // Forward obstacle checks are used only for terrain setting 3.
            int terrain = PlayerPrefs.GetInt("terrain");
            if (terrain == 3)
            {
                // Casts a 20-unit ray forward. An Obstacles hit spins the car 120 degrees about
                // the vertical axis with steering left at 0. Any other hit steers normally.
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
                    newSteer = maxsteer * (relativePos.x / relativePos.magnitude);
                    
                }
            }
            else
            {
                // The ratio lies between -1 and 1, so the angle stays within ±maxsteer. A target 5
                // right and 5 ahead gives about 28 degrees.
                newSteer = maxsteer * (relativePos.x / relativePos.magnitude);
            }
            
			
			// Past 6 degrees of steer in either direction at more than 6 units per second, grip
			// drops to the slip values. Otherwise both stiffnesses are set back to 1.
			if(newSteer < -6 && GetComponent<Rigidbody>().velocity.magnitude > 6){
				setSlip(slipForwordFriction,slipSidewayFriction);
			}else if(newSteer > 6 && GetComponent<Rigidbody>().velocity.magnitude > 6){
				setSlip(slipForwordFriction,slipSidewayFriction);
			}
			else{
				setSlip(1f,1f);
			}			
			
			FrontLeftWheel.steerAngle = newSteer;
			FrontRightWheel.steerAngle = newSteer;
          
        }

	}

	public void runCar(){
		// Converts metres per second to whole km/h. At 12 m/s, 43.2 rounds to 43, which is within
		// topSpeed, so the car drives. At 12.2 m/s, 43.92 rounds to 44, so the car brakes.
		speed = GetComponent<Rigidbody> ().velocity.magnitude * 3.6f;
		speed = Mathf.Round(speed);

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
		// Saved after the wheels are placed, so the coroutine sees the latest frame's position.
		lastPosition = transform.position;
    }


    /// <summary>
    /// For each wheel, a downward ray along the collider's up axis reaches the radius plus
    /// suspension distance. A hit puts the mesh center one radius above the ground point. A miss
    /// leaves it at full suspension drop. Rotation is not changed.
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
	/// Every three seconds, a car whose last position still matches the saved point under Unity's
	/// approximate equality is placed at that point plus 1 on X, 15 on Y and 1 on Z. A moving car
	/// just has its saved point updated to lastPosition.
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
		// Starting a new run before returning keeps the check looping.
		StartCoroutine("goToResetpoint");
	}
}
