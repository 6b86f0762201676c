using UnityEngine;

/// <summary>
/// Race clock on the player's car. timer is the seconds left and savedTime the seconds spent;
/// activeSuv.score reads both.
/// </summary>
public class Timer : MonoBehaviour {

	public float timer = 120;
	public float savedTime;

	// Update is called once per frame
	void Update () {
		// Counts down and stops at 0, counting savedTime up by the same amount while it runs.
		if (timer > 0) {
			timer = timer - Time.deltaTime;
			savedTime = savedTime + Time.deltaTime;
			if (timer < 0) {
				timer = 0;
			}
		}
	}
}
