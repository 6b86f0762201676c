using UnityEngine;

public class FinishScript : MonoBehaviour {


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Ends the race when the player or an enemy reaches the finish.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if (((other.gameObject.tag == "Player") || (other.gameObject.tag == "Enemy")) ) 
		{
            int soundCheck = PlayerPrefs.GetInt("soundImage");
            // A stored soundImage of 1 means sound is off.
            if (soundCheck != 1)
            {
                GameObject go1 = GameObject.Find("SoundMaster");
                BGSound st1 = go1.GetComponent<BGSound>();
                st1.playCheckPoint();
            }
            GameObject go = GameObject.Find("Main Camera");
            activeSuv st = go.GetComponent<activeSuv>();
            st.score();
			
            int pscore = st.playerScore;
            int escore = st.enemyScore;
            // Only the player reaching the line with a score not below the enemy's wins; an enemy
            // arriving first always shows game over.
            if(pscore >= escore && other.gameObject.tag == "Player")
            {
                
                st.youwin.enabled = true;
                st.wintotalscore.text = st.total.ToString("0");
            }
            else
            {
                st.gmovr.enabled = true;
                int total = st.total;
                // A total of 0 or less leaves the score text as it was.
                if (total > 0)
                {
                    st.Totalscore.text = total.ToString("0");
                }
            }
            // Pausing time stops physics and timed updates until timeScale is set back.
            Time.timeScale = 0;
			Debug.Log ("finish");
		    this.gameObject.SetActive (false);



		}
	}
}
