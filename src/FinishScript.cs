/*
 * Ends the race when a Player- or Enemy-tagged object enters this trigger. It shows a win or
 * game-over screen using the scores on the Main Camera's activeSuv component, then freezes time.
 */
using UnityEngine;

public class FinishScript : MonoBehaviour {


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter(Collider other)
    {
        if (((other.gameObject.tag == "Player") || (other.gameObject.tag == "Enemy")) ) 
		{
            int soundCheck = PlayerPrefs.GetInt("soundImage");
            if (soundCheck != 1)
            {
                GameObject soundManager = GameObject.Find("SoundMaster");
                BGSound bgsound = soundManager.GetComponent<BGSound>();
                bgsound.playCheckPoint();
            }
            GameObject maincam = GameObject.Find("Main Camera");
            activeSuv active = maincam.GetComponent<activeSuv>();
            active.score();
			
            int pscore = active.playerScore;
            int escore = active.enemyScore;
            // The win screen shows only when the player arrives with a score at least equal to the
            // enemy's. An arriving enemy always brings game over.
            if(pscore >= escore && other.gameObject.tag == "Player")
            {
                
                active.youwin.enabled = true;
                active.wintotalscore.text = active.total.ToString("0");
            }
            else
            {
                active.gmovr.enabled = true;
                int total = active.total;
                if (total > 0)
                {
                    active.Totalscore.text = total.ToString("0");
                }
            }
            // A zero timeScale stops time-based updates, and deactivating this object keeps the
            // trigger from firing again.
            Time.timeScale = 0;
			Debug.Log ("finish");
		    this.gameObject.SetActive (false);



		}
	}
}
