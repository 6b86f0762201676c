using UnityEngine;

/// <summary>
/// Loading screen that opens the "carRun" scene as soon as it starts.
/// </summary>
public class Loading : MonoBehaviour {

	// Use this for initialization
	void Start () {
        Application.LoadLevel("carRun");

    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
