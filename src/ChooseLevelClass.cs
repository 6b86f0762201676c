/*
 * Runs the level-select menu. On start it silences the shared sound object while sound is on,
 * reads saved scores for six levels from PlayerPrefs, shows zero to three star images for each
 * level, and unlocks later level buttons from the first three scores. Each level button plays a
 * click, shows the loading image, writes the chosen terrain and level to PlayerPrefs and loads the
 * carRun scene. That is how the choice reaches the driving scene, where EnemyCar1 reads the
 * terrain value. Sound calls happen only while the soundImage preference is not 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChooseLevelClass : MonoBehaviour {

	/// <summary>
	/// Three star images for each of the six levels, grouped by prefix in the same order as the
	/// score blocks in Start; loading is the overlay the click handlers turn on.
	/// </summary>
	public RawImage cs1,cs2,cs3, os1,os2,os3, as1,as2,as3, hcs1,hcs2,hcs3, hos1,hos2,hos3,hls1,hls2,hls3, loading;
	/// <summary>
	/// Buttons and padlock images for levels 2 to 6; Start locks all of them first and afterwards
	/// only unlocks.
	/// </summary>
	public Button level2,level3,level4,level5,level6;
	public RawImage locklevel2,locklevel3,locklevel4,locklevel5,locklevel6;



	void Start () {

		// GetInt returns 0 for a missing key, so sound counts as on until 1 is stored; while it is
		// on, the scene must hold an object named SoundMaster with a BGSound component.
		int soundImage_start = PlayerPrefs.GetInt("soundImage");
		if(soundImage_start != 1)
		{
			GameObject gameobjesound_start = GameObject.Find("SoundMaster");
			BGSound gameobjesound_start_s = gameobjesound_start.GetComponent<BGSound>();
			gameobjesound_start_s.bgStop();
			gameobjesound_start_s.playAreaStop();
			gameobjesound_start_s.CarEngineStop();
			gameobjesound_start_s.StopCarEngineSound();
		}


		// Everything starts locked so the unlock checks below only have to open levels, never
		// close them.
		level2.interactable = false;
		level3.interactable = false;
		level4.interactable = false;
		level5.interactable = false;
		level6.interactable = false;
		
		locklevel2.enabled = true;
		locklevel3.enabled = true;
		locklevel4.enabled = true;
		locklevel5.enabled = true;
		locklevel6.enabled = true;
		
		loading.enabled = false;
		
		
		//star for levels
		//check point star level
		int checkpointStar = PlayerPrefs.GetInt("checkpointStar");
		// Three stars need more than 16000 here; each middle range takes its upper bound, so exactly
		// 16000 shows two stars, exactly 12000 one, and 6000 or less none.
		if(checkpointStar > 16000)
		{
			cs1.enabled = true;
			cs2.enabled = true;
			cs3.enabled = true;
		}
		else if(checkpointStar > 12000 && checkpointStar <= 16000)
		{
			cs1.enabled = true;
			cs2.enabled = true;
			cs3.enabled = false;
		}
		else if(checkpointStar > 6000 && checkpointStar <= 12000)
		{
			cs1.enabled = true;
			cs2.enabled = false;
			cs3.enabled = false;
		}
		else
		{
			cs1.enabled = false;
			cs2.enabled = false;
			cs3.enabled = false;
		}
		
		//off road level star
		int offroaadStar = PlayerPrefs.GetInt("OffroadStar");
		// The off-road level needs more than 18000 for three stars, above the first level's 16000,
		// so a score of exactly 18000 shows two.
		if(offroaadStar > 18000)
		{
			os1.enabled = true;
			os2.enabled = true;
			os3.enabled = true;
		}
		else if(offroaadStar > 12000 && offroaadStar <= 18000)
		{
			os1.enabled = true;
			os2.enabled = true;
			os3.enabled = false;
		}
		else if(offroaadStar > 6000 && offroaadStar <= 12000)
		{
			os1.enabled = true;
			os2.enabled = false;
			os3.enabled = false;
		}
		else
		{
			os1.enabled = false;
			os2.enabled = false;
			os3.enabled = false;
		}
		
		//adventure level
		int adventureStar = PlayerPrefs.GetInt("adventureStar");
		// This level and the next two use 20000 for three stars, so exactly 20000 still shows two.
		if(adventureStar > 20000)
		{
			as1.enabled = true;
			as2.enabled = true;
			as3.enabled = true;
		}
		else if(adventureStar > 12000 && adventureStar <= 20000)
		{
			as1.enabled = true;
			as2.enabled = true;
			as3.enabled = false;
		}
		else if(adventureStar > 6000 && adventureStar <= 12000)
		{
			as1.enabled = true;
			as2.enabled = false;
			as3.enabled = false;
		}
		else
		{
			as1.enabled = false;
			as2.enabled = false;
			as3.enabled = false;
		}
		//hills star level
		//check point star level
		int hillcheckpointStar = PlayerPrefs.GetInt("hillcheckpointstar");
		if(hillcheckpointStar > 20000)
		{
			hcs1.enabled = true;
			hcs2.enabled = true;
			hcs3.enabled = true;
		}
		else if(hillcheckpointStar > 12000 && hillcheckpointStar <= 20000)
		{
			hcs1.enabled = true;
			hcs2.enabled = true;
			hcs3.enabled = false;
		}
		else if(hillcheckpointStar > 6000 && hillcheckpointStar <= 12000)
		{
			hcs1.enabled = true;
			hcs2.enabled = false;
			hcs3.enabled = false;
		}
		else
		{
			hcs1.enabled = false;
			hcs2.enabled = false;
			hcs3.enabled = false;
		}
		
		//off road level star
		int hilloffroaadStar = PlayerPrefs.GetInt("hilloffroadstar");
		if(hilloffroaadStar > 20000)
		{
			hos1.enabled = true;
			hos2.enabled = true;
			hos3.enabled = true;
		}
		else if(hilloffroaadStar > 12000 && hilloffroaadStar <= 20000)
		{
			hos1.enabled = true;
			hos2.enabled = true;
			hos3.enabled = false;
		}
		else if(hilloffroaadStar > 6000 && hilloffroaadStar <= 12000)
		{
			hos1.enabled = true;
			hos2.enabled = false;
			hos3.enabled = false;
		}
		else
		{
			hos1.enabled = false;
			hos2.enabled = false;
			hos3.enabled = false;
		}
		
		//hill level
		int highhilllastStar = PlayerPrefs.GetInt("highhilllaststar");
		if(highhilllastStar > 20000)
		{
			hls1.enabled = true;
			hls2.enabled = true;
			hls3.enabled = true;
		}
		else if(highhilllastStar > 12000 && highhilllastStar <= 20000)
		{
			hls1.enabled = true;
			hls2.enabled = true;
			hls3.enabled = false;
		}
		else if(highhilllastStar > 6000 && highhilllastStar <= 12000)
		{
			hls1.enabled = true;
			hls2.enabled = false;
			hls3.enabled = false;
		}
		else
		{
			hls1.enabled = false;
			hls2.enabled = false;
			hls3.enabled = false;
		}

		// Time scale carries over between scene loads in Unity, so this restores normal speed
		// whatever an earlier scene left.
		Time.timeScale = 1.0f;


		//lock for level
		
		if(checkpointStar > 6000)
		{
			locklevel2.enabled = false;
			level2.interactable = true;
		}
		
		
		if(checkpointStar > 12000 && offroaadStar > 12000)
		{
			locklevel2.enabled = false;
			locklevel3.enabled = false;
			level2.interactable = true;
			level3.interactable = true;
		}
		
		if(checkpointStar > 6000 && offroaadStar > 6000 && adventureStar  > 6000)
		{
			locklevel2.enabled = false;
			locklevel3.enabled = false;
			locklevel4.enabled = false;
			level2.interactable = true;
			level3.interactable = true;
			level4.interactable = true;
			
		}
		
		if(checkpointStar > 12000 && offroaadStar > 12000 && adventureStar  > 12000)
		{
			locklevel2.enabled = false;
			locklevel3.enabled = false;
			locklevel4.enabled = false;
			locklevel5.enabled = false;
			level2.interactable = true;
			level3.interactable = true;
			level4.interactable = true;
			level5.interactable = true;
		}
		
		// Level 6 needs more than 18000 on each of the first three levels, a bound between star
		// steps. An adventure score of 19000 shows two stars yet still passes here.
		if(checkpointStar > 18000 && offroaadStar > 18000 && adventureStar  > 18000)
		{
			locklevel2.enabled = false;
			locklevel3.enabled = false;
			locklevel4.enabled = false;
			locklevel5.enabled = false;
			locklevel6.enabled = false;
			
			level2.interactable = true;
			level3.interactable = true;
			level4.interactable = true;
			level5.interactable = true;
			level6.interactable = true;
			
		}
		
	}
	
	/// <summary>
	/// Reads the preference on every click, so a change to the sound setting applies to the next
	/// button press.
	/// </summary>
	public void clickSound()
	{
		int soundImage = PlayerPrefs.GetInt("soundImage");
		if(soundImage != 1)
		{
			GameObject gameobjesound = GameObject.Find("SoundMaster");
			BGSound gameobjesound_s = gameobjesound.GetComponent<BGSound>();
			gameobjesound_s.BTEffect();
		}
	}

	/// <summary>
	/// The level handlers differ only in the pair they write: terrain runs from 1 to 6 and level
	/// from 0 to 5, with terrain always equal to level plus one. Both are saved before LoadLevel
	/// replaces this scene.
	/// </summary>
	public void checkpointClick()
	{
		clickSound();
		loading.enabled = true;
		PlayerPrefs.SetInt("terrain", 1);
		PlayerPrefs.SetInt("level", 0);
		Application.LoadLevel("carRun");
	}
	
	public void offRoadClick()
	{
		clickSound();
		loading.enabled = true;
		PlayerPrefs.SetInt("terrain", 2);
		PlayerPrefs.SetInt("level", 1);
		Application.LoadLevel("carRun");
	}
	
	/// <summary>
	/// Terrain 3 is the value for which EnemyCar1 adds forward obstacle raycasts to its steering.
	/// </summary>
	public void stoneRoadclick()
	{
		clickSound();
		loading.enabled = true;
		PlayerPrefs.SetInt("terrain", 3);
		PlayerPrefs.SetInt("level", 2);
		Application.LoadLevel("carRun");
	}
	
	public void highheelSandclick()
	{
		clickSound();
		loading.enabled = true;
		PlayerPrefs.SetInt("terrain", 4);
		PlayerPrefs.SetInt("level", 3);
		Application.LoadLevel("carRun");
	}
	
	public void highheelsnowclick()
	{
		clickSound();
		loading.enabled = true;
		PlayerPrefs.SetInt("terrain", 5);
		PlayerPrefs.SetInt("level", 4);
		Application.LoadLevel("carRun");
	}
	
	public void highheelLastclick()
	{
		clickSound();
		loading.enabled = true;
		PlayerPrefs.SetInt("terrain", 6);
		PlayerPrefs.SetInt("level", 5);
		Application.LoadLevel("carRun");
	}

	/// <summary>
	/// Resets time scale before returning to the ChooseCar scene.
	/// </summary>
	public void goBack()
	{
		clickSound();
		Time.timeScale = 1.0f;

		GameObject addmaster = GameObject.Find("addMaster");
		if(addmaster){
		}

		Application.LoadLevel("ChooseCar");
	}
	
	
}
