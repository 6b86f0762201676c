/*
 * Spins a pickup about its local Z axis. When an object tagged Player enters its trigger, it plays
 * a sound, adds one to the selected car's countDaimond and on-screen text, and hides itself for
 * twelve seconds before reappearing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DaimondRotation : MonoBehaviour {

	/// <summary>
	/// Spin rate in degrees per second; scaling by Time.deltaTime keeps it independent of frame
	/// rate.
	/// </summary>
	public int sp;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		transform.Rotate(0,0,sp * Time.deltaTime);
	}

	void OnTriggerEnter(Collider other){
		if(other.gameObject.tag == "Player")
		{

			// A soundImage preference of 1 suppresses the pickup sound.
			int sound = PlayerPrefs.GetInt ("soundImage");
			if (sound != 1) {
				GameObject soundManager = GameObject.Find ("SoundMaster");
				BGSound bgsound = soundManager.GetComponent <BGSound> ();
				bgsound.playDaimond ();
			}

			// The renderer and collider are switched off instead of deactivating the object, so
			// this script keeps running and the coroutine below can bring the pickup back.
			gameObject.GetComponent<Renderer>().enabled = false;
			gameObject.GetComponent<Collider>().enabled = false;
			incresDaimond();
			StartCoroutine ("EnableDaimond");
		}
	}

	IEnumerator EnableDaimond(){
		yield return new WaitForSeconds(12.0f);
		this.gameObject.GetComponent<Renderer>().enabled = true;
		this.gameObject.GetComponent<Collider>().enabled = true;
	}

	public void incresDaimond(){

		// Finds the car object that CarDriver bound for this index; any index other than 0 to 3
		// uses prefab 04. ToString("0") shows the count as a whole number.
		int carSelect = PlayerPrefs.GetInt("car_seleted");

		if(carSelect == 0){
			GameObject car = GameObject.Find("prefab 00");
			CarDriver carDriver = car.GetComponent<CarDriver>();
			carDriver.countDaimond = carDriver.countDaimond +1;
			carDriver.daimondText.text = carDriver.countDaimond.ToString("0");
		}else if(carSelect == 1){
			GameObject car = GameObject.Find("prefab 01");
			CarDriver carDriver = car.GetComponent<CarDriver>();
			carDriver.countDaimond = carDriver.countDaimond +1;
			carDriver.daimondText.text = carDriver.countDaimond.ToString("0");
		}else if(carSelect == 2){
			GameObject car = GameObject.Find("prefab 02");
			CarDriver carDriver = car.GetComponent<CarDriver>();
			carDriver.countDaimond = carDriver.countDaimond +1;
			carDriver.daimondText.text = carDriver.countDaimond.ToString("0");
		} else if(carSelect == 3){
			GameObject car = GameObject.Find("prefab 03");
			CarDriver carDriver = car.GetComponent<CarDriver>();
			carDriver.countDaimond = carDriver.countDaimond +1;
			carDriver.daimondText.text = carDriver.countDaimond.ToString("0");
		}else if(carSelect == 4){
			GameObject car = GameObject.Find("prefab 04");
			CarDriver carDriver = car.GetComponent<CarDriver>();
			carDriver.countDaimond = carDriver.countDaimond +1;
			carDriver.daimondText.text = carDriver.countDaimond.ToString("0");
		}else{
			GameObject car = GameObject.Find("prefab 04");
			CarDriver carDriver = car.GetComponent<CarDriver>();
			carDriver.countDaimond = carDriver.countDaimond +1;
			carDriver.daimondText.text = carDriver.countDaimond.ToString("0");
		}
	}
}
