/*
 * Runs one race scene. Start reads saved preferences to pick the terrain, the first checkpoint,
 * the control layout, the sound state and which cars are shown, and hides the checkpoint UI in
 * mode 0. During play, activeCheckPoint and activePathway pick the next target from the g and p
 * arrays. checkpointScoreCount tallies player and opponent hits and shows the finish object once a
 * level's limit is passed, while Update recomputes the score each frame and saves a new best once
 * the Player's Timer runs out. The other public methods serve sound, reset and scene-loading
 * buttons.
 */
using UnityEngine;
using UnityEngine.UI;


public class activeSuv : MonoBehaviour {

	public GameObject T1, T2, T3, T4, T5, T6, cp1, cp2, gmfinish,SUV11, SUV12, SUV13, SUV14, SUV15;
	/// <summary>
	/// Checkpoint objects indexed 0 to 45; activeCheckPoint writes every index, so the array needs
	/// at least 46 entries.
	/// </summary>
	public GameObject[] g;
	/// <summary>
	/// Index shown last time, used to avoid showing the same checkpoint twice in a row; the -1 set
	/// in Start matches no index.
	/// </summary>
	public int previous;
	/// <summary>
	/// Index of the first checkpoint picked in Start, which later random picks step past by one.
	/// </summary>
	public int problem;
	public GameObject[] p;
	int pathNo;

	public RawImage steeringHandle,leftHandle,rightHandle,r2;
	public Texture volOnText,volOffText;
	public Text playerCheckpoint,enemyCheckpoint,Totalscore, wintotalscore;
	public Canvas youwin, gmovr;
	public int total;
int no;
	public int playerScore,enemyScore;
	int checkpointScore;
	public GameObject resetBtn;
	Vector3 resetPoint;

	// Use this for initialization
	void Start () {
		youwin.enabled = false;
		gmovr.enabled = false;
		gmfinish.SetActive (false);
		cp1.SetActive (false);
		cp2.SetActive (false);
		p[0].SetActive (false);
		checkpointScore = 0;
		SUV11.SetActive(false);	
		SUV12.SetActive(false);	
		SUV13.SetActive(false);	
		SUV14.SetActive(false);	
		SUV15.SetActive(false);	
		no = 0;
		pathNo = 0;
		int terrain = PlayerPrefs.GetInt ("terrain");
		Debug.Log (terrain);
		// Terrains 1 and 3 enable cp2, terrain 2 enables cp1, and terrains 4 and 5 draw a first
		// checkpoint from 36 to 40. Any other value, including 0, shows T6 and draws from 42 to
		// 44.
		if (terrain == 1) {
			T1.SetActive (true);
			T2.SetActive (false);
			T3.SetActive (false);
			T4.SetActive (false);
			T5.SetActive (false);
			T6.SetActive (false);
			cp2.SetActive (true);
		} else if (terrain==2) {
			T1.SetActive (false);
			T2.SetActive (true);
			T3.SetActive (false);
			T4.SetActive (false);
			T5.SetActive (false);
		T6.SetActive (false);
			cp1.SetActive (true);
		} else if (terrain==3) {
			T1.SetActive (false);
			T2.SetActive (false);
			T3.SetActive (true);
			T4.SetActive (false);
			T5.SetActive (false);
			T6.SetActive (false);
			cp2.SetActive (true);
		} else if (terrain==4) {
			T1.SetActive (false);
			T2.SetActive (false);
			T3.SetActive (false);
			T4.SetActive (true);
			T5.SetActive (false);
			T6.SetActive (false);
			firstCheckpointforOtherLevel ();
		} else if (terrain == 5) {
			T1.SetActive (false);
			T2.SetActive (false);
			T3.SetActive (false);
			T4.SetActive (false);
			T5.SetActive (true);
			T6.SetActive (false);
			firstCheckpointforOtherLevel ();
		} else {
			T1.SetActive (false);
			T2.SetActive (false);
			T3.SetActive (false);
			T4.SetActive (false);
			T5.SetActive (false);
			T6.SetActive (true);
			firstCheckpointforLastLevel ();
		}
		previous = -1;
		int control = PlayerPrefs.GetInt ("control123");
		if (control == 0) {
			steeringHandle.enabled = true;
			leftHandle.enabled = false;
			rightHandle.enabled = false;
		} else {
			steeringHandle.enabled = false;
			leftHandle.enabled = true;
			rightHandle.enabled = true;
		}
		
		volumeTexture1 ();
		
		int car = PlayerPrefs.GetInt ("car_seleted");
		int mode = PlayerPrefs.GetInt ("mode");
		// The selected car's object is activated, and in any mode other than 0 the next one in
		// order is also shown, wrapping so that car 4 pairs SUV15 with SUV11; any value above 3
		// takes the last branch.
		if (car == 0) {
			SUV11.SetActive(true);	
			SUV13.SetActive(false);	
			SUV14.SetActive(false);	
			SUV15.SetActive(false);	
			if (mode == 0) {
				SUV12.SetActive (false);
			} else {
				SUV12.SetActive (true);
			}
		} else if (car == 1) {
			SUV11.SetActive(false);	
			SUV12.SetActive(true);	
			SUV14.SetActive(false);	
			SUV15.SetActive(false);	
				if (mode==0) {
				SUV13.SetActive (false);
				} else {
			SUV13.SetActive (true);
				}
		} else if (car == 2) {
			SUV11.SetActive(false);	
			SUV12.SetActive(false);	
			SUV13.SetActive(true);	
			SUV15.SetActive(false);	
			if (mode==0) {
					SUV14.SetActive (false);	
			} else {
				SUV14.SetActive (true);	
			}
		} else if (car == 3) {
			SUV11.SetActive(false);	
			SUV12.SetActive(false);	
			SUV13.SetActive(false);	
			SUV14.SetActive(true);	
			
			if (mode==0) {
			SUV15.SetActive (false);	
			} else {
			SUV15.SetActive (true);	
			}
		} else {
			SUV12.SetActive(false);	
			SUV13.SetActive(false);	
			SUV14.SetActive(false);	
			SUV15.SetActive(true);	
			if(mode==0){
				SUV11.SetActive(false);
			}else{
				SUV11.SetActive(true);
			}
		}

		// These lookups run after the objects above are activated because GameObject.Find and
		// FindWithTag return only active objects; in mode 0 the checkpoint, arrow and labels are
		// then hidden.
		GameObject chPoint = GameObject.FindWithTag ("checkPoint");
		GameObject  aerrow2 = GameObject.Find ("aerrow2");
		GameObject  youLabel = GameObject.Find ("Youcheckpoint");
		GameObject  player2Label = GameObject.Find ("Compititor");
		if (mode == 0) {
			chPoint.SetActive (false);
			aerrow2.SetActive (false);
			youLabel.SetActive (false);
			player2Label.SetActive (false);
		}

	}
	public void firstCheckpointforLastLevel(){
	
		no=	UnityEngine.Random.Range (42, 45);
		g [no].SetActive (true);
		print ("first checkpoint:  " + no);
		problem = no;
	}
	public void firstCheckpointforOtherLevel(){
		
		no=	UnityEngine.Random.Range (36, 41);
		g [no].SetActive (true);
		problem = no;
	}

	public void activeCheckPoint(){
		GameObject chPoint = GameObject.FindWithTag ("checkPoint");
		print ("meeee:   " + no);
		int level = PlayerPrefs.GetInt ("level");
		// Integer Random.Range excludes its upper bound, so level 1 draws 16 to 34 and level 2
		// draws 0 to 14. Levels 3 and 4 draw 36 to 40 and step past the Start pick by one, so a
		// repeated problem 40 becomes 41. Level 5 does the same over 42 to 44, and any other
		// level, such as 0, moves the pathway and advances no by one.
		if (level == 1) {
			no=	UnityEngine.Random.Range (16, 35);
		} else if (level == 2) {
			no=	UnityEngine.Random.Range (0, 15);
		} else if (level == 3 || level == 4) {
			no=	UnityEngine.Random.Range (36, 41);
			if (no == problem) {
					no = no + 1;
			}
		} else if (level == 5) {
			no=	UnityEngine.Random.Range (42, 45);
			Debug.Log ("random :  "+no);
				if (no == problem) {
					no = no + 1;
				}
			} else {
			activePathway ();
			no = no + 1;
		}
		print ("No:" + no);
	// A repeat of the last index is moved elsewhere: the two top values of each range wrap back
	// near its start, so a repeated 34 becomes 16, and any other repeat gets plus two, so 20
	// becomes 22.
	if(previous==no){
			if (no == 35) {
				no = 17;
			} else if (no == 34) {
				no = 16;
			} else if (no == 15) {
				no = 2;
			} else if (no == 14) {
				no = 1;
			} else if (no == 41) {
				no = 37;
			} else if (no == 40) {
				no = 36;
			} else if (no == 45) {
				no = 43;
			} else if (no == 44) {
				no = 42;
			} else {
			no = no + 2;
		}
	}
		previous = no;
		for(int j = 0; j < 46; j++){
			if(j==no){
				g[j].SetActive(true);
			}else{
				g[j].SetActive(false);
			}
		}
}

	public void activePathway(){
		print("path :"+ no);
		// The loop starts at pathNo, so earlier pathway pieces keep their state; once pathNo
		// reaches 16 the loop no longer runs and calls only raise the counter.
		for (int j = pathNo; j < 16; j++) {
			if (j == pathNo) {
				p [j].SetActive (true);
			} else {
				p[j].SetActive (false);
			}
		}
		pathNo = pathNo+1;
	}



	public void clickSound(){
		int soundState = PlayerPrefs.GetInt ("soundImage");
		if (soundState != 1) {
					GameObject g = GameObject.Find ("SoundMaster");
					BGSound bgSound = g.GetComponent<BGSound> ();
					bgSound.BTEffect ();
				}
	}


	public void goHome(){

		clickSound ();

		Time.timeScale = 1;	
		Application.LoadLevel ("ChooseCar");
	}

	public void reStrat () {
		clickSound ();
		Application.LoadLevel ("carRun");
		Time.timeScale = 1;
	}
	public void reStratForNext () {
		clickSound ();
		int level=	PlayerPrefs.GetInt ("Level");
		PlayerPrefs.SetInt ("Level", level-1);
		Time.timeScale = 1;
		Application.LoadLevel ("carRun");
	}
	public void goNext () {
		clickSound ();
		Time.timeScale = 1;	
		Application.LoadLevel ("carRun");
	}





	public void  pushSoundOnOff(){
		
		int soundState=	PlayerPrefs.GetInt("sound1");
		
		// Toggles on "sound1": 0 switches the sounds off and stores 1, and any other value
		// restarts them and stores 0, with the volume texture and "soundImage" updated to match.
		if(soundState == 0){
			GameObject g= GameObject.Find ("SoundMaster");
			BGSound bgSound= g.GetComponent<BGSound>();
			
			bgSound.bgStop();
			bgSound.playAreaStop();
			r2.texture = volOffText;
			PlayerPrefs.SetInt("sound1",1);
			PlayerPrefs.SetInt("allSound",1);
			PlayerPrefs.SetInt ("soundImage", 1);
		}else{
			GameObject g= GameObject.Find ("SoundMaster");
			BGSound bgSound= g.GetComponent<BGSound>();
			
			bgSound.bgPlay();
			bgSound.BTEffect();
		bgSound.CarEngineStart();
			bgSound.playAreaPlay();
			bgSound.StartCarEngineSound();
			r2.texture=volOnText;
			PlayerPrefs.SetInt("sound1",0);
			PlayerPrefs.SetInt("allSound",1);
			PlayerPrefs.SetInt ("soundImage", 0);
		}
	}

	public void volumeTexture1(){
		GameObject g= GameObject.Find ("SoundMaster");
		BGSound bgSound= g.GetComponent<BGSound>();
		int soundState=	PlayerPrefs.GetInt("soundImage");
		// Any value but 1 counts as on: the on texture is shown and the area and engine sounds
		// start while background music stops; with sound off, only the background stop runs.
		if(soundState!=1){
			
			r2.texture = volOnText;
			bgSound.bgStop();
			bgSound.playAreaPlay();
			bgSound.StartCarEngineSound();
		}
		else{
			r2.texture=volOffText;
			bgSound.bgStop();
		}
		
	}

	// Update is called once per frame
	void Update () {
		score ();
	}
	public void score(){
		int levels = PlayerPrefs.GetInt ("level");
		GameObject obj = GameObject.FindGameObjectWithTag ("Player");
		Timer timeSc = obj.GetComponent<Timer> ();
		float timeScore = timeSc.timer;
		float savedTimes = timeSc.savedTime;
		// Points per checkpoint depend on the level, minus five per whole second of saved time.
		// The cast happens before the multiplication, so level 1 with 4 checkpoints and 12.7
		// seconds gives 4*1500 - 12*5 = 5940.
		if (levels == 0) {
			total = playerScore*1000-((int)savedTimes*5);
		} else if (levels == 1||levels==2) {
			total = playerScore*1500-((int)savedTimes*5);
		} else {
			total = playerScore*2000-((int)savedTimes*5);
		}
		// This runs every frame once the timer reaches zero, so each level's best is written only
		// when the current total beats the stored one; the returns just end the method when it
		// does not.
		if(timeScore <= 0)
		{
			print(total);
			Totalscore.text = "0" + total.ToString("0");
				if (levels == 0) {
					int star = PlayerPrefs.GetInt ("checkpointStar");
			
					if (star < total) {
						PlayerPrefs.SetInt ("checkpointStar", total);
						
					}else {
						return;
					}
				} else if (levels == 1) {
					int star = PlayerPrefs.GetInt ("OffroadStar");
					
					if (star < total) {
						PlayerPrefs.SetInt ("OffroadStar", total);
						
					}else {
						return;
					}
				} else if (levels == 2) {
					int star = PlayerPrefs.GetInt ("adventureStar");
					
					if (star < total) {
						PlayerPrefs.SetInt ("adventureStar", total);
						
					}else {
						return;
					}
				} else if (levels == 3) {
					int star = PlayerPrefs.GetInt ("hillcheckpointstar");
					
					if (star < total) {
						PlayerPrefs.SetInt ("hillcheckpointstar", total);
						
					}else {
						return;
					}
				} else if (levels == 4) {
					int star = PlayerPrefs.GetInt ("hilloffroadstar");
					
					if (star < total) {
						PlayerPrefs.SetInt ("hilloffroadstar", total);
						
					}else {
						return;
					}
				} else if (levels == 5) {
					int star = PlayerPrefs.GetInt ("highhilllaststar");
					
					if (star < total) {
						PlayerPrefs.SetInt ("highhilllaststar", total);
						
					}else {
						return;
					}
				}

		}
	}
	public void checkpointScoreCount(int i){

		if (i == 0) {
			playerScore = playerScore + 1;
			playerCheckpoint.text = "0"+playerScore.ToString("0");
		} else {
			enemyScore = enemyScore + 1;
			enemyCheckpoint.text = "0"+enemyScore.ToString("0");
		}
		checkpointScore = playerScore + enemyScore;
		Debug.Log ("ccccc");
	 GameObject chPoint = GameObject.FindGameObjectWithTag ("checkPoint");
		int level = PlayerPrefs.GetInt ("level");
	// The race ends when the combined count passes the level's limit, so level 0 needs 16 hits and
	// level 5 needs 4; the current checkpoint is then hidden and the finish object shown.
	if (level == 0 && checkpointScore>15) {
			chPoint.SetActive (false);
			gmfinish.SetActive (true);
		} else if (level == 1 &&checkpointScore>17) {
			chPoint.SetActive (false);
			gmfinish.SetActive (true);
		} else if (level == 2 && checkpointScore>20) {
			chPoint.SetActive (false);
			gmfinish.SetActive (true);
		} else if (level == 3 &&checkpointScore>4) {
			chPoint.SetActive (false);
			gmfinish.SetActive (true);
			} else if (level == 4 &&checkpointScore>4) {
				chPoint.SetActive (false);
				gmfinish.SetActive (true);
		} else if (level == 5 && checkpointScore>3) {
				chPoint.SetActive (false);
				gmfinish.SetActive (true);
			}

	}


	public void gameOverRetry(){
		Application.LoadLevel ("ChooseLevel");
	}
	public void resetCar(){
		int carS = PlayerPrefs.GetInt ("car_seleted");
		// Lifts the selected car 10 units and shifts it by 1 on x and -1 on z from where it is, so
		// a car at (0, 2, 5) moves to (1, 12, 4); an index outside 0 to 4 leaves every car in
		// place.
		if (carS == 0) {
			resetPoint = SUV11.transform.position;
			resetPoint.x = resetPoint.x + 1f;
			resetPoint.y = resetPoint.y + 10f;
			resetPoint.z = resetPoint.z - 1f;
			SUV11.transform.position = resetPoint;
		} else if (carS == 1) {
			resetPoint = SUV12.transform.position;
			resetPoint.x = resetPoint.x + 1f;
			resetPoint.y = resetPoint.y + 10f;
			resetPoint.z = resetPoint.z - 1f;
			SUV12.transform.position = resetPoint;
		} else if (carS == 2) {
			resetPoint = SUV13.transform.position;
			resetPoint.x = resetPoint.x + 1f;
			resetPoint.y = resetPoint.y + 10f;
			resetPoint.z = resetPoint.z - 1f;
			SUV13.transform.position = resetPoint;
		} else if (carS == 3) {
			resetPoint = SUV14.transform.position;
			resetPoint.x = resetPoint.x + 1f;
			resetPoint.y = resetPoint.y + 10f;
			resetPoint.z = resetPoint.z - 1f;
			SUV14.transform.position = resetPoint;
		} else if (carS == 4) {
			resetPoint = SUV15.transform.position;
			resetPoint.x = resetPoint.x + 1f;
			resetPoint.y = resetPoint.y + 10f;
			resetPoint.z = resetPoint.z - 1f;
			SUV15.transform.position = resetPoint;
		}
	}
}
