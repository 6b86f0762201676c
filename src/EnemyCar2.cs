/*
 * Drives a computer-controlled car with four WheelColliders toward the object tagged "pathway", or
 * toward "checkPoint" when there is none, and lifts it free when it stops moving. On each physics
 * step runCar sets rear-wheel torque or braking against a km/h cap, and getSteer then turns the
 * front wheels toward the target and lowers the grip of all four wheels in sharp, fast turns. On
 * each frame wheelPossision places the visible wheels on the ground and records the car's
 * position, which goToResetpoint compares every three seconds. Start must run first because it
 * finds every collider, wheel transform, camera and the arrow by path.
 */
using UnityEngine;
using System.Collections;

public class EnemyCar2 : MonoBehaviour
{
    /// <summary>
    /// These are scratch copies: WheelFrictionCurve is a struct, so setSlip edits these copies and
    /// then assigns them back to the colliders.
    /// </summary>
    WheelFrictionCurve FrontleftCorve;
    WheelFrictionCurve FrontrightCorve;
    WheelFrictionCurve RearleftCorve;
    WheelFrictionCurve RearrightCorve;
    private float mySidewayFriction;
    private float myForwordFriction;
    /// <summary>
    /// Low stiffness values, set in setValues and applied by setSlip when the car turns hard faster
    /// than 6 m/s.
    /// </summary>
    private float slipSidewayFriction;
    private float slipForwordFriction;
    /// <summary>
    /// Speed in km/h, rounded to a whole number by runCar and compared with topSpeed.
    /// </summary>
    public float speed;
    public float maxTroque = 450;
    public float revMaxTroque = 100;
    /// <summary>
    /// The cap is in km/h, the same unit as speed, not m/s.
    /// </summary>
    public float topSpeed = 28;
    public float decellarationSpeed = 10;
    public float maxsteer = 40;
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
    /// While this is true, runCar sets torque or brakes on every step; when it is false, the wheels
    /// keep the last values they were given.
    /// </summary>
    public bool runCheck;
    RaycastHit hit;
    Vector3 resetpoint;
    /// <summary>
    /// The position seen at the previous three-second check. Start sets it to a fixed point.
    /// </summary>
    Vector3 beforePosition;
    /// <summary>
    /// Update writes this every frame and goToResetpoint reads it.
    /// </summary>
    Vector3 lastPosition;
    GameObject arrow;
    public Camera upCam;
    public Camera frontCam;
    void Start()
    {
        // The first check compares against this fixed point, so a car that is somewhere else
        // simply records where it is.
        beforePosition = new Vector3(193, 10, 1066);
        // The coroutine is started by name and restarts itself the same way, so the check repeats
        // every three seconds.
        StartCoroutine("goToResetpoint");
        GetComponent<Rigidbody>().centerOfMass = centerofMass1;

        rb = GetComponent<Rigidbody>();
        // Setting the centre of mass 0.8 below the body origin makes the car less likely to roll
        // in turns.
        centerofMass1 = new Vector3(0, -0.8f, 0);
        GetComponent<Rigidbody>().centerOfMass = centerofMass1;
        // Every lookup uses a fixed path under "/prefab 01". If any object is missing, the chained
        // call throws and the rest of Start, including runCheck and setValues, does not run.
        FrontLeftWheel = transform.Find("/prefab 01/Colliders/FL2").GetComponent<Collider>() as WheelCollider;
        FrontRightWheel = transform.Find("/prefab 01/Colliders/FR2").GetComponent<Collider>() as WheelCollider;
        RearLeftWheel = transform.Find("/prefab 01/Colliders/RL2").GetComponent<Collider>() as WheelCollider;
        RearRightWheel = transform.Find("/prefab 01/Colliders/RR2").GetComponent<Collider>() as WheelCollider;
        FL = transform.Find("/prefab 01/FLTrans").transform;
        FR = transform.Find("/prefab 01/FRTrans").transform;
        RL = transform.Find("/prefab 01/RLTrans").transform;
        RR = transform.Find("/prefab 01/RRTrans").transform;
        upCam = transform.Find("/prefab 01/UpCamera").GetComponent<Camera>();
        frontCam = transform.Find("/prefab 01/FrontCamera").GetComponent<Camera>();
        upCam.enabled = false;
        frontCam.enabled = false;
        arrow = GameObject.Find("/prefab 01/aerrow2").gameObject;
        arrow.SetActive(false);
        runCheck = true;
        setValues();


    }
    void setValues()
    {
        // Keeps the rear-right wheel's stiffness as it was before any slip change.
        mySidewayFriction = RearRightWheel.sidewaysFriction.stiffness;
        myForwordFriction = RearRightWheel.forwardFriction.stiffness;
        slipSidewayFriction = 0.08f;
        slipForwordFriction = 0.04f;
    }
    void setSlip(float currentForwordFriction, float currentSidewayFriction)
    {
        // For each wheel the curve is read, only its stiffness is changed, and it is assigned
        // back. The assignment is needed because the struct copy has no link to the collider.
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
        // The same copy, edit and assign steps repeat for sideways grip, reusing the four scratch
        // fields.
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
    void FixedUpdate()
    {
        runCar();
        getSteer();

    }



    public void getSteer()
    {

        // These objects are looked up by tag on every physics step. If there is no "Player",
        // steering and friction stay as they were.
        GameObject player = GameObject.FindGameObjectWithTag("Player");

        GameObject checkPoint = GameObject.FindGameObjectWithTag("checkPoint");
        GameObject pathway = GameObject.FindGameObjectWithTag("pathway");
        float m_Steer = 0;
        if (player)
        {
            float vectorx = 0;
            float vectorz = 0;
            if (pathway)
            {
                vectorx = pathway.transform.position.x;
                vectorz = pathway.transform.position.z;
            }
            else
            {
                vectorx = checkPoint.transform.position.x;
                vectorz = checkPoint.transform.position.z;
            }
            // The target is placed at the car's own height before it is moved into local space,
            // where positive x is to the car's right.
            Vector3 relativePos = transform.InverseTransformPoint(vectorx, transform.position.y, vectorz);

            int terrain = PlayerPrefs.GetInt("terrain");
            if (terrain == 3)
            {
                // On terrain 3 the car looks 20 units ahead. Only an "Obstacles" hit turns the car,
                // and it leaves the steer at 0 for this step.
                if (Physics.Raycast(transform.position, transform.forward, out hit, 20))
                {
                    if (hit.collider.gameObject.CompareTag("Obstacles"))
                    {
                        float y = transform.rotation.eulerAngles.y;
                        // The rotation is rebuilt from yaw alone, so any pitch and roll are
                        // dropped while the car swings 120 degrees.
                        transform.rotation = Quaternion.AngleAxis(y + 120, Vector3.up);
                    }
                    else
                    {
                        m_Steer = maxsteer * (relativePos.x / relativePos.magnitude);
                    }

                }
                else
                {
                    m_Steer = maxsteer * (relativePos.x / relativePos.magnitude);
                }
            }
            else
            {
                // x divided by distance lies between -1 and 1 and is scaled by maxsteer. A target
                // at local (5, 0, 5) gives 5/7.07 ≈ 0.71, which is about 28 degrees to the right.
                m_Steer = maxsteer * (relativePos.x / relativePos.magnitude);
            }
            // When the steer is beyond 6 degrees either way and the car moves faster than 6 m/s,
            // all four wheels get the low slip stiffness, so it slides through the turn. At 28
            // degrees and 10 m/s the slip applies. At exactly 6 degrees, or below 6 m/s, stiffness
            // returns to 1.
            if (m_Steer < -6)
            {
                if (GetComponent<Rigidbody>().velocity.magnitude > 6)
                {
                    setSlip(slipForwordFriction, slipSidewayFriction);
                }
                else
                {
                    setSlip(1, 1);
                }
            }
            else if (m_Steer > 6)
            {
                if (GetComponent<Rigidbody>().velocity.magnitude > 6)
                {
                    setSlip(slipForwordFriction, slipSidewayFriction);
                }
                else
                {
                    setSlip(1, 1);
                }
            }
            else
            {
                setSlip(1, 1);
            }
            FrontLeftWheel.steerAngle = m_Steer;
            FrontRightWheel.steerAngle = m_Steer;
        }

    }

    public void runCar()
    {
        // Multiplying m/s by 3.6 gives km/h. For example, 8 m/s becomes 28.8 and rounds to 29,
        // which is above the default cap of 28, so the brake branch runs.
        speed = (GetComponent<Rigidbody>().velocity.magnitude) * 3.6F;
        speed = Mathf.Round(speed);
        if (runCheck)
        {
            if (speed <= topSpeed)
            {

                // Only the rear wheels are driven. Clearing the brake torque stops any braking
                // left over from the capped branch from working against the motor.
                RearLeftWheel.motorTorque = maxTroque;
                RearRightWheel.motorTorque = maxTroque;
                RearLeftWheel.brakeTorque = 0;
                RearRightWheel.brakeTorque = 0;


            }
            else
            {

                RearLeftWheel.motorTorque = 0;
                RearRightWheel.motorTorque = 0;
                // decellarationSpeed is applied as brake torque, not as a speed.
                RearLeftWheel.brakeTorque = decellarationSpeed;
                RearRightWheel.brakeTorque = decellarationSpeed;


            }
        }
    }


    // Update is called once per frame
    void Update()
    {


        wheelPossision();
        // Recording the position after the wheels are placed gives goToResetpoint the latest
        // frame's position.
        lastPosition = this.transform.position;
    }
    public void wheelPossision()
    {
        RaycastHit GroundRay;
        Vector3 wheelPossition;
        // A ray is cast down the collider's up axis, as long as the wheel radius plus the
        // suspension travel. On a hit, the wheel centre sits one radius above the contact point.
        // On a miss, the wheel hangs at full extension. With radius 0.4 and suspension 0.3 the ray
        // is 0.7 long, and a hit 0.5 below puts the centre 0.1 below the collider.
        if (Physics.Raycast(FrontLeftWheel.transform.position, -FrontLeftWheel.transform.up, out GroundRay, FrontLeftWheel.radius + FrontLeftWheel.suspensionDistance))
        {
            wheelPossition = GroundRay.point + FrontLeftWheel.transform.up * FrontLeftWheel.radius;
        }
        else
        {
            wheelPossition = FrontLeftWheel.transform.position - FrontLeftWheel.transform.up * FrontLeftWheel.suspensionDistance;
        }

        FL.transform.position = wheelPossition;

        // The same placement repeats for rear left, front right and rear right.
        if (Physics.Raycast(RearLeftWheel.transform.position, -RearLeftWheel.transform.up, out GroundRay, RearLeftWheel.radius + RearLeftWheel.suspensionDistance))
        {
            wheelPossition = GroundRay.point + RearLeftWheel.transform.up * RearLeftWheel.radius;
        }
        else
        {
            wheelPossition = RearLeftWheel.transform.position - RearLeftWheel.transform.up * RearLeftWheel.suspensionDistance;
        }

        RL.transform.position = wheelPossition;

        if (Physics.Raycast(FrontRightWheel.transform.position, -FrontRightWheel.transform.up, out GroundRay, FrontRightWheel.radius + FrontRightWheel.suspensionDistance))
        {
            wheelPossition = GroundRay.point + FrontRightWheel.transform.up * FrontRightWheel.radius;
        }
        else
        {
            wheelPossition = FrontRightWheel.transform.position - FrontRightWheel.transform.up * FrontRightWheel.suspensionDistance;
        }

        FR.transform.position = wheelPossition;

        if (Physics.Raycast(RearRightWheel.transform.position, -RearRightWheel.transform.up, out GroundRay, RearRightWheel.radius + RearRightWheel.suspensionDistance))
        {
            wheelPossition = GroundRay.point + RearRightWheel.transform.up * RearRightWheel.radius;
        }
        else
        {
            wheelPossition = RearRightWheel.transform.position - RearRightWheel.transform.up * RearRightWheel.suspensionDistance;
        }

        RR.transform.position = wheelPossition;
    }


    IEnumerator goToResetpoint()
    {
        Debug.Log("inside");
        // WaitForSeconds counts scaled game time.
        yield return new WaitForSeconds(3);
        // Unity's Vector3 == allows only a tiny difference, so nearly any movement during the
        // three seconds counts as moving.
        if (beforePosition == lastPosition)
        {
            // A car that has not moved is lifted 15 units and nudged 1 unit on x and z, and its
            // rotation is kept. beforePosition now holds this new spot for the next check.
            beforePosition.x = beforePosition.x + 1;
            beforePosition.y = beforePosition.y + 15;
            beforePosition.z = beforePosition.z + 1;
            transform.position = beforePosition;
        }
        else
        {
            beforePosition = lastPosition;
        }
        // Starting a fresh copy instead of looping makes the check repeat every three seconds.
        StartCoroutine("goToResetpoint");
    }

}
