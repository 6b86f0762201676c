/*
 * Moves an object forward at a fixed speed and steers it toward the object tagged "checkPoint",
 * turning right when a forward ray finds an obstacle. isThereAnyThing links the two: a forward hit
 * sets it and pauses steering toward the checkpoint, and a side hit clears it.
 */
using UnityEngine;

public class EnemyAI : MonoBehaviour
{

    private int range;
    private float speed;
    private bool isThereAnyThing = false;
    private GameObject target;
    private float rotationSpeed;
    private RaycastHit hit;

    // Use this for initialization
    void Start()
    {
        range = 80;
        speed = 50.0f;
        rotationSpeed = 15.0f;
    }

    // Update is called once per frame
    void Update()
    {
        target = GameObject.FindGameObjectWithTag("checkPoint");
        if (!isThereAnyThing)
        {
            Vector3 direction = (target.transform.position - this.transform.position);
            Quaternion qDirection = Quaternion.LookRotation(direction);
            // With t = Time.deltaTime, Slerp closes about 1/60 of the remaining angle per frame at
            // 60 fps, so turns ease out.
            this.transform.rotation = Quaternion.Slerp(this.transform.rotation, qDirection, Time.deltaTime);
        }

        transform.Translate(Vector3.forward * Time.deltaTime * speed);

        // The ray starts 7 units to the right and reaches 80 ahead. On an obstacle it yaws right
        // at 15 degrees per second.
        if (Physics.Raycast(transform.position+ transform.right*7, transform.forward, out hit, range))
        { 
        if (hit.collider.gameObject.CompareTag("Obstacles"))
        {
            isThereAnyThing = true;
            transform.Rotate(Vector3.up * Time.deltaTime * rotationSpeed);
        }} 

        // Because of ||, the left ray is cast only when the right one hits nothing, so hit holds
        // whichever ray hit.
        if (Physics.Raycast(transform.position - transform.forward * 4, transform.right, out hit, 10) ||
            Physics.Raycast(transform.position - transform.forward * 4, -transform.right, out hit, 10))
        {
            if (hit.collider.gameObject.CompareTag("Obstacles"))
            {
                isThereAnyThing = false;
            }
        }

        // These rays are only drawn for debugging and do not affect movement.
        Debug.DrawRay(transform.position + transform.right * 7.0f, transform.forward * 20, Color.red);
        Debug.DrawRay(transform.position - transform.right * 7.0f, transform.forward * 20, Color.red);
        Debug.DrawRay(transform.position - transform.forward * 4, -transform.right * 20, Color.yellow);
        Debug.DrawRay(transform.position - transform.forward * 4, transform.right * 20, Color.yellow);

    }
}
