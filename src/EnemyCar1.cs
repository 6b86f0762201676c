/*
 * Drives a computer-controlled car on four WheelColliders. Each physics step, runCar keeps speed
 * at or below topSpeed by switching the rear wheels between motor torque and brake torque.
 * getSteer then turns the front wheels toward a pathway- or checkPoint-tagged object and lowers
 * tyre friction in sharp turns. Each frame the visible wheel meshes are placed on the ground with
 * raycasts and the car's position is saved in lastPosition. A self-restarting coroutine compares
 * that position every two seconds and lifts a car that has not moved. Start must find the wheel,
 * mesh and camera objects under prefab 00 before the physics steps use them.
 */
using UnityEngine;
using System.Collections;

public class EnemyCar1 : MonoBehaviour {
	
	private WheelFrictionCurve FrontleftCorve;
	private WheelFrictionCurve FrontrightCorve;
	private WheelFrictionCurve RearleftCorve;
	private WheelFrictionCurve RearrightCorve;
	/// <summary>
	/// Default stiffness read from the rear right wheel in setValues, plus the low stiffness values
	/// used while sliding through sharp turns.
	/// </summary>
	private float mySidewayFriction;
	private float myForwordFriction;
	private float slipSidewayFriction;
	private float slipForwordFriction;

	/// <summary>
	/// Motor torque for both rear wheels while under topSpeed; topSpeed is compared with speed in
	/// km/h.
	/// </summary>
	public float maxTroque = 90f;
	public float revMaxTroque = 90f;
	public float speed ;
	public float topSpeed = 48f;

	/// <summary>
	/// Brake torque applied to both rear wheels once speed passes topSpeed, not a rate of slowing.
	/// </summary>
	public float decellarationSpeed = 10f;

	/// <summary>
	/// Largest front-wheel steer angle in degrees, reached when the target lies straight to the
	/// side.
	/// </summary>
	public float maxsteer = 40f;
	public WheelCollider FrontLeftWheel;
	public WheelCollider FrontRightWheel;
	public WheelCollider RearLeftWheel;
	public WheelCollider RearRightWheel;
	public Transform FL;
	public Transform FR;
	public Transform RL;
	public Transform RR;
	public float currentSpeed;

	private float speedFactor;
	
	public Vector3 centerofMass1;
	
	public Rigidbody rb;
	
	/// <summary>
	/// Gates runCar: while false, the wheels keep whatever motor and brake torque they last had.
	/// </summary>
	public bool runCheck;
	private GameObject arrow;
	
	public Camera upCam;
	public Camera frontCam;

	private RaycastHit hit;
	
	//check stuck
	private Vector3 resetpoint,beforePosition,lastPosition;

	
	void Start () {

		
		// Reference point for the first stuck check; that check only matches if the car sits at
		// exactly this position.
		beforePosition = new Vector3(193f,10f,1066f);
		StartCoroutine("goToResetpoint");
				
		
		GetComponent<Rigidbody>().centerOfMass = centerofMass1;
		
		rb = GetComponent<Rigidbody>();
		// The inspector value is overwritten with a point 0.8 below the body's origin, lowering
		// the centre of mass.
		centerofMass1 = new Vector3(0,-0.8f,0);
		
		GetComponent<Rigidbody>().centerOfMass = centerofMass1;
		
		
		// Wheels, meshes, cameras and arrow are looked up by fixed paths under prefab 00, so those
		// paths must exist when the car starts.
		FrontLeftWheel = transform.Find("/prefab 00/Colliders/FL1").GetComponent<Collider>() as WheelCollider;
		FrontRightWheel = transform.Find("/prefab 00/Colliders/FR1").GetComponent<Collider>() as WheelCollider;
		RearLeftWheel = transform.Find("/prefab 00/Colliders/RL1").GetComponent<Collider>() as WheelCollider;
		RearRightWheel = transform.Find("/prefab 00/Colliders/RR1").GetComponent<Collider>() as WheelCollider;
		
		FL = transform.Find("/prefab 00/FLTrans").transform;
		FR = transform.Find("/prefab 00/FRTrans").transform;
		RL = transform.Find("/prefab 00/RLTrans").transform;
		RR = transform.Find("/prefab 00/RRTrans").transform;
		
		upCam = transform.Find("/prefab 00/UpCamera").GetComponent<Camera>();
		frontCam = transform.Find("/prefab 00/FrontCamera").GetComponent<Camera>();

		
		upCam.enabled = false;
		frontCam.enabled = false;
		
		arrow = GameObject.Find("/prefab 00/aerrow2").gameObject;
		arrow.SetActive(false);
		
		runCheck = true;
		// Must run after the wheel lookups because it reads the rear right wheel.
		setValues();
	}
	
	private void setValues() {
		// store the default values
		mySidewayFriction = RearRightWheel.sidewaysFriction.stiffness;
		myForwordFriction = RearRightWheel.forwardFriction.stiffness;
		slipSidewayFriction = 0.08f;
		slipForwordFriction = 0.04f;
	}
	
	// changes the wheel slip state
	private void setSlip(float currentForwordFriction, float currentSidewayFriction) {
		
		// WheelFrictionCurve is a struct, so each curve is copied out, its stiffness changed, and
		// the copy assigned back to the wheel; forward and sideways curves go through the same
		// four fields in turn.
		FrontleftCorve = FrontLeftWheel.forwardFriction;
		FrontrightCorve = FrontRightWheel.forwardFriction;
		RearleftCorve = RearLeftWheel.forwardFriction;
		RearrightCorve = RearRightWheel.forwardFriction;
		
		FrontleftCorve.stiffness = currentForwordFriction;
		FrontrightCorve.stiffness = currentForwordFriction;
		RearleftCorve.stiffness = currentForwordFriction;
		RearrightCorve.stiffness = currentForwordFriction;
		
		FrontLeftWheel.forwardFriction = FrontleftCorve;
		FrontRightWheel.forwardFriction = FrontrightCorve;
		RearLeftWheel.forwardFriction = RearleftCorve;
		RearRightWheel.forwardFriction = RearrightCorve;
		
		FrontleftCorve = FrontLeftWheel.sidewaysFriction;
		FrontrightCorve = FrontRightWheel.sidewaysFriction;
		RearleftCorve = RearLeftWheel.sidewaysFriction;
		RearrightCorve = RearRightWheel.sidewaysFriction;
		
		FrontleftCorve.stiffness = currentSidewayFriction;
		FrontrightCorve.stiffness = currentSidewayFriction;
		RearleftCorve.stiffness = currentSidewayFriction;
		RearrightCorve.stiffness = currentSidewayFriction;
		
		FrontLeftWheel.sidewaysFriction = FrontleftCorve;
		FrontRightWheel.sidewaysFriction = FrontrightCorve;
		RearLeftWheel.sidewaysFriction = RearleftCorve;
		RearRightWheel.sidewaysFriction = RearrightCorve;

	}
	
	void FixedUpdate() {
		
			// Throttle is set before steering on every physics step.
			runCar();
			getSteer();
			
		

		
	}

	public void getSteer() {
		

		// Targets are found by tag on every step, and a pathway object takes priority over the
		// checkPoint. With no Player-tagged object, nothing below runs and the steer angle and
		// friction keep their last values.
		GameObject player = GameObject.FindGameObjectWithTag("Player");
		GameObject checkPoint = GameObject.FindGameObjectWithTag("checkPoint");
		GameObject pathway = GameObject.FindGameObjectWithTag("pathway");
		
		float turn = 0.0f;
		
		if(player){
			
			float x = 0f;
			float z = 0f;
			
			if(pathway){

				x = pathway.transform.position.x;
				z = pathway.transform.position.z;

			} else {

				x = checkPoint.transform.position.x;
				z = checkPoint.transform.position.z;

			}


			// The target is moved to the car's own height before conversion to local space, so
			// relativePos.x is its sideways offset.
			Vector3 relativePos = transform.InverseTransformPoint(x,transform.position.y,z);

			// Terrain is the value stored by the level and terrain menus. Only on terrain 3 does
			// the car cast a ray 20 units ahead; a hit on an Obstacles-tagged object resets its
			// heading to yaw plus 120 degrees about world up and leaves turn at zero for this
			// step.
			int terrainState = PlayerPrefs.GetInt("terrain");
			if(terrainState == 3){
				if (Physics.Raycast(transform.position,transform.forward, out hit,20)) {
					if(hit.collider.gameObject.CompareTag("Obstacles")){
						float yRot = transform.rotation.eulerAngles.y;
						
						transform.rotation = Quaternion.AngleAxis(yRot + 120, Vector3.up);
					} else {
						turn = maxsteer * (relativePos.x / relativePos.magnitude);
					}
				} else {
					turn = maxsteer * (relativePos.x / relativePos.magnitude);
				}

			} else {
				// x over magnitude is the sine of the bearing, so steering scales up to maxsteer.
				// Example: a target 10 right and 10 ahead gives 10 / 14.14 × 40 ≈ 28.3 degrees;
				// straight ahead or behind gives 0.
				turn = maxsteer * (relativePos.x / relativePos.magnitude);
			}




		
		// Past 6 degrees either way and above 6 m/s (velocity here is not converted to km/h), all
		// tyres drop to slip stiffness; otherwise both stiffnesses go to 1.
		if(turn < -6 && GetComponent<Rigidbody>().velocity.magnitude > 6f){
			setSlip(slipForwordFriction,slipSidewayFriction);
		}else if(turn > 6 && GetComponent<Rigidbody>().velocity.magnitude > 6f){
			setSlip(slipForwordFriction,slipSidewayFriction);
		}else{
			setSlip(1f,1f);
		}
		FrontLeftWheel.steerAngle = turn;
		FrontRightWheel.steerAngle = turn;
		
		}
		
	}



	
	public void runCar ()
	{

		// m/s times 3.6 gives km/h, then rounded. With topSpeed 48, 13.4 m/s gives 48.24, rounds
		// to 48 and still drives; 13.5 m/s gives 48.6, rounds to 49 and brakes.
		speed = GetComponent<Rigidbody>().velocity.magnitude*3.6f;
		
		speed = Mathf.Round(speed);
		
		if(runCheck)
		{
			if(speed <= topSpeed)
			{
				RearLeftWheel.motorTorque = maxTroque;
				RearRightWheel.motorTorque = maxTroque;
				RearLeftWheel.brakeTorque = 0f;
				RearRightWheel.brakeTorque = 0f;
			}else
			{
				RearLeftWheel.motorTorque = 0f;
				RearRightWheel.motorTorque = 0f;
				RearLeftWheel.brakeTorque = decellarationSpeed;
				RearRightWheel.brakeTorque = decellarationSpeed;
			}
		}
		
	}
	
	void Update () {
		wheelPossision ();
		
		
		
		
		// Saved every frame after wheel placement; goToResetpoint reads it.
		lastPosition = transform.position;
		
		
		
	}
	
	/// <summary>
	/// Each mesh is placed by a downward ray along the collider's up axis, as long as radius plus
	/// suspension travel. On a hit, the mesh centre sits one radius above the contact point;
	/// otherwise it hangs at full suspension extension. Only position is set, not rotation.
	/// </summary>
	public void wheelPossision() {
		RaycastHit hit;
		Vector3 wheelPos;
		
		if (Physics.Raycast (FrontLeftWheel.transform.position, -FrontLeftWheel.transform.up, out hit, FrontLeftWheel.radius + FrontLeftWheel.suspensionDistance)) {
			wheelPos = hit.point + FrontLeftWheel.transform.up * FrontLeftWheel.radius;
		} else {
			wheelPos = FrontLeftWheel.transform.position - FrontLeftWheel.transform.up * FrontLeftWheel.suspensionDistance;
		}
		FL.transform.position = wheelPos;
		
		if (Physics.Raycast (RearLeftWheel.transform.position, -RearLeftWheel.transform.up, out hit, RearLeftWheel.radius + RearLeftWheel.suspensionDistance)) {
			wheelPos = hit.point + RearLeftWheel.transform.up * RearLeftWheel.radius;
		} else {
			wheelPos = RearLeftWheel.transform.position - RearLeftWheel.transform.up * RearLeftWheel.suspensionDistance;
		}
		RL.transform.position = wheelPos;
		
		if (Physics.Raycast (FrontRightWheel.transform.position, -FrontRightWheel.transform.up, out hit, FrontRightWheel.radius + FrontRightWheel.suspensionDistance)) {
			wheelPos = hit.point + FrontRightWheel.transform.up * FrontRightWheel.radius;
		} else {
			wheelPos = FrontRightWheel.transform.position - FrontRightWheel.transform.up * FrontRightWheel.suspensionDistance;
		}
		FR.transform.position = wheelPos;
		
		if (Physics.Raycast (RearRightWheel.transform.position, -RearRightWheel.transform.up, out hit, RearRightWheel.radius + RearRightWheel.suspensionDistance)) {
			wheelPos = hit.point + RearRightWheel.transform.up * RearRightWheel.radius;
		} else {
			wheelPos = RearRightWheel.transform.position - RearRightWheel.transform.up * RearRightWheel.suspensionDistance;
		}
		RR.transform.position = wheelPos;
	}
	
	
	
	/// <summary>
	/// Every two seconds, compares the latest position with the one saved at the previous check. If
	/// they are equal, the car counts as stuck and is moved 15 up and 1 along x and z from that
	/// point; otherwise the new position is saved. It restarts itself by name after each check.
	/// </summary>
	IEnumerator goToResetpoint() {
		Debug.Log("inside");
		yield return new WaitForSeconds(2.0f);
		
		if(beforePosition == lastPosition){
			beforePosition.x = beforePosition.x +1f;
			beforePosition.y = beforePosition.y +15f;
			beforePosition.z = beforePosition.z+ 1f;
			transform.position = beforePosition;
		} else {
			beforePosition = lastPosition;
		}
		StartCoroutine("goToResetpoint");
	}
	

}
