/*
 * Makes a camera trail the selected car. Start picks the car object from a saved selection index
 * and gives it the same follow settings in every branch. FixedUpdate sets the target yaw and
 * widens the field of view with speed. LateUpdate eases the camera's yaw and height toward those
 * targets, sets it distance behind the car and aims it there.
 */
using UnityEngine;

public class upCarCameraFollw : MonoBehaviour
{
    public Transform car;
    /// <summary>
    /// angl is a fixed yaw offset that swings the camera around the car, away from directly behind
    /// it.
    /// </summary>
    public float distance, height, rotationDamping, heightDamping, zoomRacio, DefaultFOV, followSpeed, angl;
    public Vector3 rotationVector;
	
    public upCarCameraFollw() => this.followSpeed = 1000;
    public virtual void Start()
    {
        // A missing key reads as 0 and picks "prefab 00"; 0 to 3 pick the matching object, and any
        // other value picks "prefab 04".
        var car_sel = PlayerPrefs.GetInt ("car_seleted");
        if (car_sel == 0)
        {
            car = GameObject.Find("prefab 00").transform;
            distance = 5;	
            height = 2;
            rotationDamping = 1.5f;
            heightDamping = 1.5f;
            zoomRacio = 0.5f;
            DefaultFOV = 60;
            followSpeed = 1000;
        }
        else if (car_sel==1)
        {
            car = GameObject.Find("prefab 01").transform;
            distance = 5;	
            height = 2;
            rotationDamping = 1.5f;
            heightDamping = 1.5f;
            zoomRacio = 0.5f;
            DefaultFOV = 60;
            followSpeed = 1000;
        }
        else if (car_sel == 2)
        {
            car = GameObject.Find("prefab 02").transform;
            distance = 5;	
            height = 2;
            rotationDamping = 1.5f;
            heightDamping = 1.5f;
            zoomRacio = 0.5f;
            DefaultFOV = 60;
            followSpeed = 1000;
        }
        else if (car_sel == 3)
        {
            car = GameObject.Find("prefab 03").transform;
            distance = 5;	
            height = 2;
            rotationDamping = 1.5f;
            heightDamping = 1.5f;
            zoomRacio = 0.5f;
            DefaultFOV = 60;
            followSpeed = 1000;
        }
        else
        {
            car = GameObject.Find("prefab 04").transform;
            distance = 5;	
            height = 2;
            rotationDamping = 1.5f;
            heightDamping = 1.5f;
            zoomRacio = 0.5f;
            DefaultFOV = 60;
            followSpeed = 1000;
        }
    
    }
    public virtual void LateUpdate()
    {
        float wantedRotationAngle = this.rotationVector.y;
        float wantedHeight = this.car.position.y + this.height;   
        // The camera's yaw holds the angl offset set below; it is taken off before damping.
        float currentRotationAngle = this.gameObject.transform.eulerAngles.y - angl;
        float currentHeight = this.gameObject.transform.position.y;
        // LerpAngle wraps across 0/360; with rotationDamping 1.5 at 60 fps, t is about 0.025, so
        // each frame closes roughly 2.5% of the gap.
        currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, this.rotationDamping * Time.deltaTime);
        currentHeight = Mathf.Lerp(currentHeight, wantedHeight, this.heightDamping * Time.deltaTime);
        Quaternion currentRotation = Quaternion.Euler(0, currentRotationAngle + angl, 0);
        this.gameObject.transform.position = this.car.position;
        // Example: car at the origin, yaw plus angl 0, distance 5 puts the camera at (0, y, -5).
        this.gameObject.transform.position = this.gameObject.transform.position - currentRotation * Vector3.forward * this.distance ;
        Vector3 position = this.gameObject.transform.position;
        // The damped height replaces the car's y, so vertical motion eases in.
        position.y = currentHeight;
        this.gameObject.transform.position = position;
        this.gameObject.transform.LookAt(this.car);
    }
    public virtual void FixedUpdate()
    {
        // Reversing faster than 0.5 along the car's local forward axis turns the target yaw 140
        // degrees to face the car's front.
        if (this.car.InverseTransformDirection(this.car.GetComponent<Rigidbody>().velocity).z < -0.5f)
        {
            this.rotationVector.y = this.car.eulerAngles.y + 140;
        }
        else
        {
            this.rotationVector.y = this.car.eulerAngles.y;
        }  
        float speed = this.car.GetComponent<Rigidbody>().velocity.magnitude;
        // Example: speed 20 with zoomRacio 0.5 and DefaultFOV 60 gives 80 degrees.
        this.GetComponent<Camera>().fieldOfView = this.DefaultFOV + speed * this.zoomRacio;    
    }
}
