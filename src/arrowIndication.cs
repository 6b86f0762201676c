using UnityEngine;

/// <summary>
/// Points this object at the active checkpoint. When none is active it points at the Finish object
/// instead.
/// </summary>
public class arrowIndication : MonoBehaviour
{
	GameObject start_checkPoint;
	GameObject finish_checkPoint;
	
	// Use this for initialization
	void Start ()
	{
		
	}	
	// Update is called once per frame
	void Update ()
	{
		start_checkPoint = GameObject.FindGameObjectWithTag ("checkPoint");
		finish_checkPoint = GameObject.FindGameObjectWithTag ("Finish");
		// A Unity object tests false when it is null or destroyed, so a missing checkpoint falls
		// through to the finish.
		if (start_checkPoint) {
			transform.LookAt (start_checkPoint.transform);
		} else {
			transform.LookAt (finish_checkPoint.transform);
		}
	}
}
