/*
 * Adds extra downward pull to the attached Rigidbody every frame. On every physics step it moves
 * four wheel visuals so they sit on the ground under their WheelColliders, or hang at full
 * suspension drop. The colliders are only read; the Transforms FL, FR, RL and RR are only written.
 */
using UnityEngine;


public class GravityProblem : MonoBehaviour {

    public WheelCollider FrontLeftWheel;
    public WheelCollider FrontRightWheel;
    public WheelCollider RearLeftWheel;
    public WheelCollider RearRightWheel;
    public Transform FL;
    public Transform FR;
    public Transform RL;
    public Transform RR;
	private float BONUS_GRAV = 50.0f;

	void Update () {
		// Velocity is a struct copy, so it must be assigned back for the change to apply.
		Vector3 pos = GetComponent<Rigidbody> ().velocity;
		
		// Scaling by deltaTime makes this 50 units per second squared on top of physics gravity at
		// any frame rate; at 60 fps each frame removes about 0.83.
		pos.y -= BONUS_GRAV * Time.deltaTime;
		GetComponent<Rigidbody> ().velocity = pos;

	}

    private void FixedUpdate()
    {
        wheelPossision();


    }

    public void wheelPossision()
    {
        RaycastHit hit;
        Vector3 wheelPosition;
         // The ray covers the wheel radius plus full suspension travel. With radius 0.4 and
         // suspensionDistance 0.3 it reaches 0.7. A hit 0.5 below puts the wheel centre 0.4 above
         // the hit point, which is 0.1 below the collider origin.
         if (Physics.Raycast(FrontLeftWheel.transform.position, -FrontLeftWheel.transform.up, out hit, FrontLeftWheel.radius + FrontLeftWheel.suspensionDistance))
        {
            wheelPosition = hit.point + FrontLeftWheel.transform.up * FrontLeftWheel.radius;

        }
        else
        {
            // With no ground in reach, the wheel hangs at full suspension drop.
            wheelPosition = FrontLeftWheel.transform.position - FrontLeftWheel.transform.up * FrontLeftWheel.suspensionDistance;
        }

         // Only position is set; wheel rotation is left as it is.
         FL.transform.position = wheelPosition;

        if (Physics.Raycast(RearLeftWheel.transform.position, -RearLeftWheel.transform.up, out hit, RearLeftWheel.radius + RearLeftWheel.suspensionDistance))
        {
            wheelPosition = hit.point + RearLeftWheel.transform.up * RearLeftWheel.radius;

        }
        else
        {
            wheelPosition = RearLeftWheel.transform.position - RearLeftWheel.transform.up * RearLeftWheel.suspensionDistance;
        }

        RL.transform.position = wheelPosition;

        if (Physics.Raycast(FrontRightWheel.transform.position, -FrontRightWheel.transform.up, out hit, FrontRightWheel.radius + FrontRightWheel.suspensionDistance))
        {
            wheelPosition = hit.point + FrontRightWheel.transform.up * FrontRightWheel.radius;

        }
        else
        {
            wheelPosition = FrontRightWheel.transform.position - FrontRightWheel.transform.up * FrontRightWheel.suspensionDistance;
        }

        FR.transform.position = wheelPosition;

        if (Physics.Raycast(RearRightWheel.transform.position, -RearRightWheel.transform.up, out hit, RearRightWheel.radius + RearRightWheel.suspensionDistance))
        {
            wheelPosition = hit.point + RearRightWheel.transform.up * RearRightWheel.radius;

        }
        else
        {
            wheelPosition = RearRightWheel.transform.position - RearRightWheel.transform.up * RearRightWheel.suspensionDistance;
        }

        RR.transform.position = wheelPosition;

    }
    }
