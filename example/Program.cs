/*
 * Drives one play-through from the level picker into gameplay and through a finished level,
 * printing what each step leaves behind. Main runs each user action through Step, which rebuilds
 * the scene that Application.loadedLevel names once a script's LoadLevel has destroyed the old
 * root, then runs three frames. BuildScene wires scene 1's picker or scene 2's gameplay under an
 * inactive root and activates it last, so every script's Awake and OnEnable see its fields already
 * set. The static fields hold the objects later steps touch or print, and BuildGamePlay overwrites
 * them whenever scene 2 is built.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does Unity's part for one play-through: builds each scene in code the way Unity loads one
/// (objects created inactive, scripts added and wired as the Inspector would, then activated),
/// runs frames, plays the user's and the physics' part, and builds the scene that a script loads.
/// </summary>
public static class Program {
	/// <summary>
	/// Root of the scene built last; Step tests it with the engine's bool operator, which turns
	/// false once Application.LoadLevel has destroyed it.
	/// </summary>
	static GameObject sceneRoot;
	static LevelSelectionScript picker;
	/// <summary>
	/// Set only by BuildGamePlay, so the lines that print the current level need scene 2 to be
	/// loaded by then.
	/// </summary>
	static LevelManager levelManager;
	static PauseScipt pause;
	static GameObject finishOfLevel1;
	static Collider bus;
	static GameObject dialog;
	/// <summary>
	/// The game over dialog's Next button, kept so Main can touch it after the level is completed.
	/// </summary>
	static DialogButton next;

	public static void Main () {
		BuildScene (1);
		Step ("Picker: level 2, Play", () => { picker.Next_Level (); picker.Play (); });
		Console.WriteLine ("lock dialog shown: " + picker.lockDialog.activeSelf);
		// If Play loads the gameplay scene, Step builds it before its frames, so the next print
		// reads the new scene's LevelManager.
		Step ("Picker: back to level 1, Play", () => { picker.Back_Level (); picker.Play (); });
		Console.WriteLine ("scene: " + Application.loadedLevel + ", level shown: " + levelManager.getCurrentLevel ().name);
		Step ("Pause", pause.PauseGame);
		Console.WriteLine ("time scale: " + Time.timeScale);
		Step ("Resume", pause.ResumeGame);
		// The engine loop raises no trigger events, so the host moves the bus onto the finish and
		// sends OnTriggerEnter itself; Level reacts because BuildGamePlay tagged the bus Player,
		// and SendMessage passes the collider as the method's one parameter.
		Step ("Drive the bus into level 1's finish", () => {
			bus.transform.position = finishOfLevel1.transform.position;
			finishOfLevel1.SendMessage ("OnTriggerEnter", bus);
		});
		// GetInt gives 0 here if nothing has stored UnlockedLevel yet.
		Console.WriteLine ("dialog shown: " + dialog.activeSelf + ", UnlockedLevel: " + PlayerPrefs.GetInt ("UnlockedLevel"));
		// OnMouseDown is private, but SendMessage searches non-public methods too.
		Step ("Touch the dialog's next button", () => next.gameObject.SendMessage ("OnMouseDown"));
		Console.WriteLine ("scene: " + Application.loadedLevel + ", level shown: " + levelManager.getCurrentLevel ().name);
	}

	static void Step (string what, Action action) {
		Console.WriteLine ("> " + what);
		action ();
		// Application.LoadLevel destroyed every root, so the scene it named is built before the
		// frames, letting the new scripts' Start run within this step.
		if (!sceneRoot) {
			BuildScene (Application.loadedLevel);
		}
		// Each frame is 0.1 seconds scaled by Time.timeScale, so while paused these frames add no
		// time.
		for (int i = 0; i < 3; i++) {
			EngineLoop.Frame (0.1f);
		}
	}

	// A scene root stays inactive until its scene is wired; a child is saved active or not.
	static GameObject Make (string name, GameObject parent = null, bool active = true) {
		GameObject obj = new GameObject (name);
		// A new GameObject starts live; switching it off before any script is added keeps
		// AddComponent from calling Awake and OnEnable on half-wired scripts.
		obj.SetActive (false);
		obj.transform.SetParent (parent ? parent.transform : null);
		// parent goes through the engine's bool operator, so a root, having no parent, ends up
		// inactive whatever active says.
		obj.SetActive (active && parent);
		return obj;
	}

	/// <summary>
	/// Index 1 is the level picker and 2 the gameplay; any other index, such as 0, gets only an
	/// empty root.
	/// </summary>
	static void BuildScene (int index) {
		sceneRoot = Make ("Scene " + index);
		if (index == 1) {
			picker = sceneRoot.AddComponent<LevelSelectionScript> ();
			picker.sceneManager = sceneRoot.AddComponent<SceneManager> ();
			picker.number = Make ("Number", sceneRoot);
			picker.number.AddComponent<Image> ();
			picker.loadingImage = Make ("Loading", sceneRoot, false);
			picker.lockDialog = Make ("Lock dialog", sceneRoot, false);
		} else if (index == 2) {
			BuildGamePlay ();
		}
		// Activating the root awakes and enables each script below it in creation order; the frame
		// after it runs their Start.
		sceneRoot.SetActive (true);
		EngineLoop.Frame (0.1f);
	}

	static void BuildGamePlay () {
		sceneRoot.AddComponent<SceneManager> ();
		VehicalManager vehicals = Make ("Vehicles", sceneRoot).AddComponent<VehicalManager> ();
		GameObject busObject = Make ("Bus", vehicals.gameObject);
		busObject.tag = "Player";
		bus = busObject.AddComponent<SphereCollider> ();
		vehicals.currentVehical = busObject.AddComponent<Vehicle> ();
		vehicals.currentVehical.VehicleObject = busObject;
		vehicals.currentVehical.VehicleControls = Make ("Bus controls", sceneRoot);

		levelManager = Make ("Levels", sceneRoot).AddComponent<LevelManager> ();
		// Two levels, 100 and 200 units along z, each with a Level script and a sphere of radius
		// 5.
		for (int i = 1; i <= 2; i++) {
			GameObject level = Make ("Level " + i, levelManager.gameObject);
			level.transform.localPosition = new Vector3 (0, 0, 100 * i);
			level.AddComponent<Level> ();
			level.AddComponent<SphereCollider> ().radius = 5;
		}
		// Children keep the order they were parented in, so child 0 is Level 1.
		finishOfLevel1 = levelManager.transform.GetChild (0).gameObject;
		LevelTime levelTime = Make ("Level time", sceneRoot).AddComponent<LevelTime> ();
		levelTime.levelManager = levelManager;
		levelManager.levelTime = levelTime;
		levelManager.vmgr = vehicals;

		// dialog must be set before Button runs, since each button is parented under it; the same
		// dialog serves both success and failure.
		dialog = Make ("Game over dialog", sceneRoot, false);
		GameOverDialouge gameOver = dialog.AddComponent<GameOverDialouge> ();
		gameOver.next = next = Button ("Next");
		gameOver.restart = Button ("Restart");
		gameOver.mainMenu = Button ("Main menu");
		gameOver.levelCompleteText = Make ("Level complete", dialog);
		gameOver.levelFailText = Make ("Level failed", dialog);
		gameOver.normalControls = Make ("Normal controls", dialog);
		gameOver.craneControls = Make ("Crane controls", dialog);
		gameOver.common2d = Make ("Common 2D", dialog);
		gameOver.gameOver = Make ("Game over", dialog);
		gameOver.rateUsDilouge = Make ("Rate us", dialog);
		levelManager.SuccessDialouge = dialog;
		levelManager.failDialouge = dialog;

		pause = Make ("Pause", sceneRoot).AddComponent<PauseScipt> ();
		pause.gamePlayManager = pause.gameObject.AddComponent<GamePlayManager> ();
		pause.pauseDialouge = Make ("Pause dialog", sceneRoot, false);
		pause.levelTime = levelTime;
		pause.vmgr = vehicals;
		Make ("Description", sceneRoot).AddComponent<LeveDescription> ().textMesh = sceneRoot.AddComponent<TextMesh> ();
	}

	static DialogButton Button (string name) {
		GameObject button = Make (name, dialog);
		button.AddComponent<SpriteRenderer> ();
		return button.AddComponent<DialogButton> ();
	}
}
