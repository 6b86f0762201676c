/*
 * Shows one of six SUV objects chosen by clicks and writes the choice to PlayerPrefs every frame;
 * goClick then loads "carRun". The click handlers only set current_id, and Update applies it on
 * its next run.
 */
using UnityEngine;

public class buttonClicks : MonoBehaviour
{

	int current_id = 0;


	public GameObject SUV11, SUV12, SUV13, SUV14, SUV15, SUV16;
	// Use this for initialization
	void Start () {

		
	}


	// Update is called once per frame
	void Update () {
		// Because this runs every frame, "car_seleted" follows current_id, from 0 to 5, within a
		// frame of each click.
		PlayerPrefs.SetInt ("car_seleted", current_id);

		// Each branch leaves exactly one SUV active, and any index outside 0 to 5 falls back to
		// SUV11.
		if (current_id == 0) {
			SUV11.SetActive (true);
			SUV12.SetActive (false);
			SUV13.SetActive (false);
			SUV14.SetActive (false);
			SUV15.SetActive (false);
			SUV16.SetActive (false);
		} else if (current_id == 1) {
			SUV11.SetActive (false);
			SUV12.SetActive (true);
			SUV13.SetActive (false);
			SUV14.SetActive (false);
			SUV15.SetActive (false);
			SUV16.SetActive (false);

		} else if (current_id == 2) {
			SUV11.SetActive (false);
			SUV12.SetActive (false);
			SUV13.SetActive (true);
			SUV14.SetActive (false);
			SUV15.SetActive (false);
			SUV16.SetActive (false);

		} else if (current_id == 3) {
			SUV11.SetActive (false);
			SUV12.SetActive (false);
			SUV13.SetActive (false);
			SUV14.SetActive (true);
			SUV15.SetActive (false);
			SUV16.SetActive (false);

		}
		else if (current_id == 4) {
			SUV11.SetActive (false);
			SUV12.SetActive (false);
			SUV13.SetActive (false);
			SUV14.SetActive (false);
			SUV15.SetActive (true);
			SUV16.SetActive (false);

		}
		else if (current_id == 5) {
			SUV11.SetActive (false);
			SUV12.SetActive (false);
			SUV13.SetActive (false);
			SUV14.SetActive (false);
			SUV15.SetActive (false);
			SUV16.SetActive (true);

		} else {

			SUV11.SetActive (true);
			SUV12.SetActive (false);
			SUV13.SetActive (false);
			SUV14.SetActive (false);
			SUV15.SetActive (false);
			SUV16.SetActive (false);
		}

	}

	public void suv11Click () {
		current_id = 0;
	}

	public void suv12Click () {
		current_id = 1;
		
	}
	public void suv13Click () {
		current_id = 2;
	}

	public void suv14Click () {
		current_id = 3;
	}

	public void suv15Click () {
		current_id = 4;
	}

	public void suv16Click () {
		current_id = 5;
	}
	public void goClick () {

		// Loads by scene name, so a scene with that name must be included in the build.
		Application.LoadLevel ("carRun");
	}
}
