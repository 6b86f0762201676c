/*
 * Acts as a one-shot checkpoint trigger for objects tagged Player or Enemy. Unless the soundImage
 * preference is 1 it plays the checkpoint sound, then it calls activeCheckPoint and
 * checkpointScoreCount (0 for the player, 1 for the enemy) on the activeSuv component of the Main
 * Camera, and deactivates itself.
 */
using UnityEngine;

public class checkPointScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {

	}

	void OnTriggerEnter(Collider other){
		if(other.gameObject.tag == "Player")
		{
			
			int sound = PlayerPrefs.GetInt ("soundImage");
			if (sound != 1) {
						GameObject soundManager = GameObject.Find ("SoundMaster");
						BGSound bgsound = soundManager.GetComponent <BGSound> ();
						bgsound.playCheckPoint ();
			}

			GameObject maincam = GameObject.Find ("Main Camera");
			activeSuv active = maincam.GetComponent<activeSuv> ();
			active.activeCheckPoint ();
			active.checkpointScoreCount (0);

			Debug.Log("heeee");

			// Deactivating the whole object stops any further trigger from either tag.
			gameObject.SetActive(false);
		}

		if(other.gameObject.tag == "Enemy")
		{

			int sound = PlayerPrefs.GetInt ("soundImage");
			if (sound != 1) {
						GameObject soundManager = GameObject.Find ("SoundMaster");
						BGSound bgsound = soundManager.GetComponent <BGSound> ();
						bgsound.playCheckPoint ();
			}

			GameObject maincam = GameObject.Find ("Main Camera");
			activeSuv active = maincam.GetComponent<activeSuv> ();
			active.activeCheckPoint ();
			active.checkpointScoreCount (1);

			 Debug.Log("heeee");

			gameObject.SetActive(false);

		}
	}


	/// <summary>
	/// Stops the engine sound on BGSound, under the same soundImage rule as the trigger sounds.
	/// </summary>
	void engineSoundoff(){
		int sound = PlayerPrefs.GetInt ("soundImage");
		if (sound != 1) {
					GameObject soundManager = GameObject.Find ("SoundMaster");
					BGSound bgsound = soundManager.GetComponent <BGSound> ();
					bgsound.StopCarEngineSound ();
		}
	}

	void showIadd(){

		GameObject addmaster = GameObject.Find("addMaster");
			if (addmaster){
			}
	}
}
