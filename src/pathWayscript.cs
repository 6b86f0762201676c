using UnityEngine;
public class pathWayscript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}


	 /// <summary>
	 /// Hides this pathway piece once an object tagged "Enemy" enters its trigger collider. The
	 /// object needs a collider marked as trigger for this to fire.
	 /// </summary>
	 void OnTriggerEnter(Collider other){
		
		if(other.gameObject.tag=="Enemy"){
			Debug.Log ("triggered");
			gameObject.SetActive (false);
		}
	}


}
