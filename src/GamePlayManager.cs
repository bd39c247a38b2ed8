using UnityEngine;

/// <summary>
/// Pause state is a single flag, and these methods only set or clear it.
/// </summary>
public class GamePlayManager: MonoBehaviour {
	public bool gameIsPaued;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void pauseGame(){
		gameIsPaued=true;
	}
	public void ResumeGame(){
		gameIsPaued=false;
	}
}
