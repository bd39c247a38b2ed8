using UnityEngine;

/// <summary>
/// Loads scenes by build index: 0 the main menu, 2 the gameplay.
/// </summary>
public class SceneManager : MonoBehaviour {

	void OnEnable () {
		GameOverDialouge.resetGameEvent += LoadGamePlay;
		GameOverDialouge.MainMenuEvent += LoadMainMenu;
	}

	void OnDisable () {
		GameOverDialouge.resetGameEvent -= LoadGamePlay;
		GameOverDialouge.MainMenuEvent -= LoadMainMenu;
	}

	public void LoadGamePlay () {
		Application.LoadLevel (2);
	}

	void LoadMainMenu () {
		Application.LoadLevel (0);
	}
}
