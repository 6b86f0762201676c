/*
 * Runs the terrain-select menu. On start it silences the SoundMaster sounds while sound is on and
 * hides the loading overlay. Each terrain button plays a click, shows the overlay, stores a
 * terrain value and loads carRun.
 */
using UnityEngine;
using UnityEngine.UI;

public class chooseTerrain : MonoBehaviour {

	public RawImage loading;

	// Use this for initialization
	void Start () {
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
		
		loading.enabled = false;
	}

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
	
	// Update is called once per frame
	void Update () {


		
	}
	
	public void snowClick()
	{
		clickSound();
		
		loading.enabled = true;
		// Only terrain is written, unlike the level menu, so the stored level keeps whatever value
		// was last saved; snow maps to 1, grass to 6 and stone to 3.
		PlayerPrefs.SetInt("terrain", 1);
		Application.LoadLevel("carRun");	
	}
	
	public void grassClick()
	{
		clickSound();
		
		loading.enabled = true;
		PlayerPrefs.SetInt("terrain", 6);
		Application.LoadLevel("carRun");		
	}
	
	public void stoneClick()
	{
		clickSound();
		
		loading.enabled = true;
		PlayerPrefs.SetInt("terrain", 3);
		Application.LoadLevel("carRun");		
	}
	
	
	public void goBack()
	{
		clickSound();
		
		
		Application.LoadLevel("ChooseCar");
	}
}
