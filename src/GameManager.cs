using UnityEngine;

public class GameManager : MonoBehaviour {
	public static GameManager instance;

	public int Level { get; set; }

	// The highest level the player may start; level 1 is always open.
	public int UnlockedLevel {
		get { return PlayerPrefs.GetInt ("UnlockedLevel", 1); }
	}

	void Awake () {
		instance = this;
	}

	// There are ten levels.
	public void NextLevel () {
		if (Level < 10) {
			Level++;
		}
	}

	public void PreviousLevel () {
		if (Level > 1) {
			Level--;
		}
	}

	public bool isCurrenLevelLocked () {
		return Level > UnlockedLevel;
	}
}
