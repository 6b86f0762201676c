/*
 * Steers a second AI car, built from the objects under "/prefab 02", toward the "pathway" object
 * or else the "checkPoint", with its own torque of 60 and a 33 km/h cap. Each physics step first
 * sets rear-wheel drive or braking and then steers the front wheels, lowering the grip of all four
 * wheels in hard turns above 6 m/s. Each frame the visible wheels are moved onto the ground and
 * the car's position is stored. A self-restarting three-second coroutine uses that stored position
 * to lift the car when it stays put. Start has to finish its path lookups before the other methods
 * can use the wheels.
 */
using UnityEngine;
using System.Collections;

public class EnemyCar3 : MonoBehaviour
{
    /// <summary>
    /// These scratch structs are needed because the colliders return friction curves by value, so
    /// setSlip edits them and assigns them back.
    /// </summary>
    WheelFrictionCurve FrontleftCorve;
    WheelFrictionCurve FrontrightCorve;
    WheelFrictionCurve RearleftCorve;
    WheelFrictionCurve RearrightCorve;
    private float mySidewayFriction;
    private float myForwordFriction;
    /// <summary>
    /// Slip stiffness used for fast, sharp turns, set once in setValues.
    /// </summary>
    private float slipSidewayFriction;
    private float slipForwordFriction;
    /// <summary>
    /// Rounded km/h, written by runCar on every physics step.
    /// </summary>
    public float speed;
    public float maxTroque = 60;
    public float revMaxTroque = 60;
    /// <summary>
    /// Compared with speed, so it is in km/h.
    /// </summary>
    public float topSpeed = 33;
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
    RaycastHit hit;
    Vector3 resetpoint;
    /// <summary>
    /// The position at the last three-second check. It starts at a fixed point from Start.
    /// </summary>
    Vector3 beforePosition;
    /// <summary>
    /// Set every frame in Update and checked by goToResetpoint.
    /// </summary>
    Vector3 lastPosition;
    /// <summary>
    /// When this is false, runCar changes nothing and the wheels keep their last torque and brake
    /// values.
    /// </summary>
    public bool runCheck;
    GameObject arrow;
    public Camera upCam;
    public Camera frontCam;
    void Start()
    {
        // The first check is against this fixed point. A car placed elsewhere only records its
        // position on that pass.
        beforePosition = new Vector3(193, 10, 1066);
        StartCoroutine("goToResetpoint");
        GetComponent<Rigidbody>().centerOfMass = centerofMass1;

        rb = GetComponent<Rigidbody>();
        // The centre of mass is set 0.8 below the body origin to make the car harder to tip over.
        centerofMass1 = new Vector3(0, -0.8f, 0);
        GetComponent<Rigidbody>().centerOfMass = centerofMass1;
        // Each object is found by a fixed path under "/prefab 02". If a lookup fails, the chained
        // call throws and Start ends before runCheck and setValues run.
        FrontLeftWheel = transform.Find("/prefab 02/Colliders/FL3").GetComponent<Collider>() as WheelCollider;
        FrontRightWheel = transform.Find("/prefab 02/Colliders/FR3").GetComponent<Collider>() as WheelCollider;
        RearLeftWheel = transform.Find("/prefab 02/Colliders/RL3").GetComponent<Collider>() as WheelCollider;
        RearRightWheel = transform.Find("/prefab 02/Colliders/RR3").GetComponent<Collider>() as WheelCollider;
        FL = transform.Find("/prefab 02/FLTrans").transform;
        FR = transform.Find("/prefab 02/FRTrans").transform;
        RL = transform.Find("/prefab 02/RLTrans").transform;
        RR = transform.Find("/prefab 02/RRTrans").transform;

        // The arrow is found before the cameras here but is hidden after them, together with both
        // cameras.
        arrow = GameObject.Find("/prefab 02/aerrow2").gameObject;
        upCam = transform.Find("/prefab 02/UpCamera").GetComponent<Camera>();
        frontCam = transform.Find("/prefab 02/FrontCamera").GetComponent<Camera>();
        upCam.enabled = false;
        frontCam.enabled = false;
        arrow.SetActive(false);
        runCheck = true;
        setValues();


    }

    void setValues()
    {
        // Stores the rear-right wheel's stiffness as it was before slip is applied.
        mySidewayFriction = RearRightWheel.sidewaysFriction.stiffness;
        myForwordFriction = RearRightWheel.forwardFriction.stiffness;
        slipSidewayFriction = 0.08f;
        slipForwordFriction = 0.04f;
    }
    void setSlip(float currentForwordFriction, float currentSidewayFriction)
    {
        // Each curve is copied out, only its stiffness is changed, and it is written back. Without
        // the write-back the collider would keep its old grip.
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
        // The scratch fields are reused for the sideways curves in the same way.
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
        // Drive and brakes are set before steering on every physics step.
        runCar();
        getSteer();

    }



    public void getSteer()
    {

        // The tag lookups run on every step. With no "Player" object present, this step leaves
        // steering and grip unchanged.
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
            // Measuring at the car's own height gives a local vector whose x is positive when the
            // target is to the right.
            Vector3 relativePos = transform.InverseTransformPoint(vectorx, transform.position.y, vectorz);

            int terrain = PlayerPrefs.GetInt("terrain");
            if (terrain == 3)
            {
                // On terrain 3, an "Obstacles" hit within 20 units turns the car and keeps the
                // steer at 0 for this step.
                if (Physics.Raycast(transform.position, transform.forward, out hit, 20))
                {
                    if (hit.collider.gameObject.CompareTag("Obstacles"))
                    {
                        float y = transform.rotation.eulerAngles.y;
                        // Only yaw is kept, so the car is set level as it swings 120 degrees.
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
                // The steer is maxsteer times the sideways share of the distance. A target at
                // local (-3, 0, 4) gives -3/5 = -0.6, which is 24 degrees to the left.
                m_Steer = maxsteer * (relativePos.x / relativePos.magnitude);
            }
            // Low stiffness is used only when the steer is beyond ±6 degrees and the speed is over
            // 6 m/s. For example, -24 degrees at 9 m/s slides, while -24 degrees at 4 m/s keeps
            // stiffness 1.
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
        // Converts m/s to km/h and rounds. For example, 9.2 m/s gives 33.12, which rounds to 33
        // and is not above the 33 cap, so the motor stays on. At 9.3 m/s the result is 34 and the
        // brake branch runs.
        speed = (GetComponent<Rigidbody>().velocity.magnitude) * 3.6F;
        speed = Mathf.Round(speed);
        if (runCheck)
        {
            if (speed <= topSpeed)
            {

                // The motor drives only the rear pair. Setting the brake to 0 clears braking left
                // from the branch below.
                RearLeftWheel.motorTorque = maxTroque;
                RearRightWheel.motorTorque = maxTroque;
                RearLeftWheel.brakeTorque = 0;
                RearRightWheel.brakeTorque = 0;


            }
            else
            {

                RearLeftWheel.motorTorque = 0;
                RearRightWheel.motorTorque = 0;
                // Brake torque takes its value from decellarationSpeed.
                RearLeftWheel.brakeTorque = decellarationSpeed;
                RearRightWheel.brakeTorque = decellarationSpeed;

            }
        }
    }


    // Update is called once per frame
    void Update()
    {

        wheelPossision();
        // Taken after the wheel visuals move, for the coroutine's next comparison.
        lastPosition = this.transform.position;
    }
    public void wheelPossision()
    {
        RaycastHit GroundRay;
        Vector3 wheelPossition;
        // A ray of length radius plus suspensionDistance is cast down the collider's up axis. On a
        // hit, the wheel centre is placed one radius above the ground point. On a miss, it hangs a
        // full suspensionDistance below the collider.
        if (Physics.Raycast(FrontLeftWheel.transform.position, -FrontLeftWheel.transform.up, out GroundRay, FrontLeftWheel.radius + FrontLeftWheel.suspensionDistance))
        {
            wheelPossition = GroundRay.point + FrontLeftWheel.transform.up * FrontLeftWheel.radius;
        }
        else
        {
            wheelPossition = FrontLeftWheel.transform.position - FrontLeftWheel.transform.up * FrontLeftWheel.suspensionDistance;
        }

        FL.transform.position = wheelPossition;

        // The same step repeats for rear left, front right and rear right.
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
        // The wait uses scaled game time.
        yield return new WaitForSeconds(3);
        // Vector3 == in Unity only tolerates tiny differences, so the car counts as stuck only if
        // it has barely moved in three seconds.
        if (beforePosition == lastPosition)
        {
            // The car is moved 15 units up and 1 unit along x and z from where it was last seen,
            // with its rotation unchanged. That spot becomes the next baseline.
            beforePosition.x = beforePosition.x + 1;
            beforePosition.y = beforePosition.y + 15;
            beforePosition.z = beforePosition.z + 1;
            transform.position = beforePosition;
        }
        else
        {
            beforePosition = lastPosition;
        }
        // Each pass starts a new copy by name, so the check keeps repeating every three seconds.
        StartCoroutine("goToResetpoint");
    }

}
