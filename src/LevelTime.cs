using UnityEngine;

/// <summary>
/// The level's countdown, in scaled seconds; running out fails the level.
/// </summary>
public class LevelTime : MonoBehaviour {
	public bool timeEnabled = true;
	public float time = 120;
	public LevelManager levelManager;

	void Update () {
		if (timeEnabled) {
			time -= Time.deltaTime;
			if (time <= 0) {
				time = 0;
				timeEnabled = false;
				levelManager.levelFailed (gameObject);
			}
		}
	}
}
