/*
 * Tests for the level flow: the level manager, timeout and pause, the success, fail and game over
 * dialogs, and the grid, paged and picture level pickers. Each test builds its objects through the
 * Scene helpers, steps frames, presses buttons by message, and then checks PlayerPrefs, activeSelf
 * flags and Application.loadedLevel. Several tests loop over tuples of inputs and expected
 * results. Within one test, PlayerPrefs carry over between loop passes.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// xUnit makes a new instance for each Fact, so the Scene constructor clears PlayerPrefs, time
/// scale and the loaded scene before every test.
/// </summary>
public class LevelTests : Scene {
	// LevelManager with two levels as its children, its LevelTime, vehicles and dialogs, playing `level`.
	static LevelManager Levels (int level) {
		// The level is saved before the hierarchy is activated, so the manager can read it when it
		// starts. Both Level children start active, so the first test can see the manager switch
		// off the one not chosen.
		PlayerPrefs.SetInt (GameConstants.keyForLevel, level);
		GameObject root = Make (false);
		LevelManager manager = root.AddComponent<LevelManager> ();
		Make (true, root).AddComponent<Level> ();
		Make (true, root).AddComponent<Level> ();
		// Five seconds is the clock that the timeout and pause tests count down.
		manager.levelTime = Add<LevelTime> (t => { t.levelManager = manager; t.time = 5; });
		manager.vmgr = Vehicles ();
		manager.SuccessDialouge = Make (false);
		manager.failDialouge = Make (false);
		root.SetActive (true);
		// One frame lets the manager's start-up run before the caller asserts.
		Frames (1);
		return manager;
	}

	[Fact]
	public void LevelManagerShowsTheSavedLevelAndThePlayerAtItsFinishCompletesIt () {
		LevelManager manager = Levels (2);
		// Child 1 is the second Level, the one that saved level 2 selects.
		GameObject level = manager.transform.GetChild (1).gameObject;
		Assert.Equal (new[] { false, true }, Active (manager.levels));
		// A collider with another tag must not finish the level. Unity's bool conversion of the
		// manager stays true, so the manager still exists.
		level.SendMessage ("OnTriggerEnter", Tagged ("Untagged"));
		Assert.True (manager);
		level.SendMessage ("OnTriggerEnter", Tagged ("Player"));
		// Finishing shows the success dialog, keeps the fail dialog hidden and hides the vehicle
		// controls.
		Assert.Equal (new[] { true, false, false }, Active (manager.SuccessDialouge, manager.failDialouge, manager.vmgr.currentVehical.VehicleControls));
		Assert.False (manager.levelTime.timeEnabled);
		Assert.Equal ("completed", PlayerPrefs.GetString ("levelState"));
		// Unity's bool conversion is false once the object is destroyed, so completing the level
		// destroys the manager.
		Assert.False (manager);
	}

	[Fact]
	public void RunningOutOfTimeFailsTheLevel () {
		LevelManager manager = Levels (1);
		// With 5 seconds on the clock, the first 3-second frame leaves the fail dialog hidden. The
		// second frame brings the total to 6 seconds and shows it.
		Frames (1, 3);
		Assert.False (manager.failDialouge.activeSelf);
		Frames (1, 3);
		Assert.Equal (new[] { true, false, false }, Active (manager.failDialouge, manager.SuccessDialouge, manager.vmgr.currentVehical.VehicleControls));
		Assert.Equal ("falied", PlayerPrefs.GetString ("levelState"));
	}

	[Fact]
	public void PauseStopsTimeAndHidesTheControlsUntilResumed () {
		LevelManager manager = Levels (1);
		// The pause script shares the manager's LevelTime and VehicalManager, so pausing acts on
		// the same clock and controls.
		PauseScipt pause = Add<PauseScipt> (p => {
			p.pauseDialouge = Make (false);
			p.gamePlayManager = p.gameObject.AddComponent<GamePlayManager> ();
			p.levelTime = manager.levelTime;
			p.vmgr = manager.vmgr;
		});
		GameObject controls = manager.vmgr.currentVehical.VehicleControls;
		float left = manager.levelTime.time;
		// Both ways of pausing are tried in turn. PauseButtonAction toggles, so its call later in
		// each pass resumes the game.
		foreach (Action<PauseScipt> press in new Action<PauseScipt>[] { p => p.PauseGame (), p => p.PauseButtonAction (null) }) {
			press (pause);
			// Three 1-second frames at time scale 0 must leave the clock at `left`.
			Frames (3, 1);
			Assert.Equal (new[] { true, false }, Active (pause.pauseDialouge, controls));
			Assert.True (pause.gamePlayManager.gameIsPaued);
			Assert.False (manager.levelTime.timeEnabled);
			Assert.Equal (0, Time.timeScale);
			Assert.Equal (left, manager.levelTime.time);
			pause.PauseButtonAction (null);
			Assert.Equal (new[] { false, true }, Active (pause.pauseDialouge, controls));
			Assert.False (pause.gamePlayManager.gameIsPaued);
			Assert.Equal (1, Time.timeScale);
			// After resuming, one 1-second frame removes exactly one second, so `left` drops by
			// one in each pass.
			Frames (1, 1);
			Assert.Equal (--left, manager.levelTime.time);
		}
		// PauseGame followed by ResumeGame must restore the dialog and the controls just as the
		// toggle does.
		pause.PauseGame ();
		pause.ResumeGame ();
		Assert.Equal (new[] { false, true }, Active (pause.pauseDialouge, controls));
	}

	[Fact]
	public void SuccessDialogButtonsSaveTheNextLevelAndLoadScenes () {
		// Each tuple holds the saved level, the button, the expected scene and the expected saved
		// level. Pressing next from 3 stores 4, and next from 10 wraps to 1. Restart and back
		// leave 3 stored, and back loads scene 0 instead of 2.
		foreach (var (level, press, scene, saved) in new (int, Func<successScript, DialogButton>, int, int)[] {
			(3, d => d.next, 2, 4), (10, d => d.next, 2, 1), (3, d => d.restart, 2, 3), (3, d => d.back, 0, 3) }) {
			PlayerPrefs.SetInt (GameConstants.keyForLevel, level);
			VehicalManager vehicles = Vehicles ();
			// The banner is hidden first. It is then checked before any frame, so the dialog
			// itself shows it, and hides the controls, as soon as it is activated.
			AdNetwork.hideAdmob ();
			successScript dialog = Add<successScript> (d => { d.next = Button (); d.back = Button (); d.restart = Button (); d.vmgr = vehicles; });
			Assert.False (vehicles.currentVehical.VehicleControls.activeSelf);
			Assert.True (AdNetwork.bannerShowing);
			Frames (1);
			Touch (press (dialog));
			// Pressing any button destroys the dialog.
			Assert.False (dialog);
			Assert.Equal (scene, Application.loadedLevel);
			Assert.Equal (saved, PlayerPrefs.GetInt (GameConstants.keyForLevel));
		}
	}

	[Fact]
	public void FailDialogButtonsLoadScenes () {
		// On the fail dialog, back loads scene 1, while back on the success dialog loads scene 0.
		foreach (var (press, scene) in new (Func<failScript, DialogButton>, int)[] { (d => d.restart, 2), (d => d.back, 1) }) {
			VehicalManager vehicles = Vehicles ();
			AdNetwork.hideAdmob ();
			failScript dialog = Add<failScript> (d => { d.restart = Button (); d.back = Button (); d.vmgr = vehicles; });
			Assert.False (vehicles.currentVehical.VehicleControls.activeSelf);
			Assert.True (AdNetwork.bannerShowing);
			Frames (1);
			Touch (press (dialog));
			Assert.False (dialog);
			Assert.Equal (scene, Application.loadedLevel);
		}
	}

	// GameOverDialouge after a level `level` ended in `state`, with UnlockedLevel `unlocked`, and a SceneManager.
	static GameOverDialouge GameOver (string state, int level, int unlocked) {
		// The state strings are the ones LevelManager writes, and they select the completed or
		// failed layout.
		PlayerPrefs.SetString ("levelState", state);
		PlayerPrefs.SetInt (GameConstants.keyForLevel, level);
		PlayerPrefs.SetInt ("UnlockedLevel", unlocked);
		// The SceneManager is created before the dialog, so one exists when the dialog starts.
		Add<SceneManager> ();
		GameOverDialouge dialog = Add<GameOverDialouge> (d => {
			d.next = Button ();
			d.restart = Button ();
			// Restart starts off centre so the failed-level test can see the dialog move it to x =
			// 0 while keeping y.
			d.restart.transform.localPosition = new Vector3 (3, 1, 0);
			d.mainMenu = Button ();
			d.levelCompleteText = Make ();
			d.levelFailText = Make ();
			d.normalControls = Make ();
			d.craneControls = Make ();
			d.common2d = Make ();
			d.gameOver = Make ();
			d.rateUsDilouge = Make ();
		});
		Frames (1);
		return dialog;
	}

	[Fact]
	public void GameOverAfterACompletedLevelUnlocksTheNextAndItsNextButtonReloadsTheGame () {
		GameOverDialouge dialog = GameOver ("completed", 3, 3);
		// Completing level 3 with 3 unlocked saves level 4 and raises UnlockedLevel to 4.
		Assert.Equal (4, PlayerPrefs.GetInt (GameConstants.keyForLevel));
		Assert.Equal (4, PlayerPrefs.GetInt ("UnlockedLevel"));
		// PlayerPrefs has no "rateUs" entry here, so the rate-us dialog shows in place of
		// gameOver.
		Assert.Equal (new[] { true, false, true, false }, Active (dialog.levelCompleteText, dialog.levelFailText, dialog.rateUsDilouge, dialog.gameOver));
		Assert.True (dialog.next.GetComponent<SpriteRenderer> ().enabled);
		Touch (dialog.next);
		Assert.False (dialog);
		Assert.Equal (2, Application.loadedLevel);
	}

	[Fact]
	public void GameOverRaisesUnlockedLevelOnlyFromTheHighestAndWrapsAfterTen () {
		// For (2, 5, 3, 5), finishing level 2 with 5 unlocked saves 3 and leaves 5 unlocked. For
		// (10, 10, 1, 10), finishing level 10 wraps the saved level to 1 and leaves 10 unlocked.
		foreach (var (level, unlocked, next, unlockedAfter) in new[] { (2, 5, 3, 5), (10, 10, 1, 10) }) {
			// Marking the game as rated makes the dialog show gameOver and keep the rate-us dialog
			// hidden.
			PlayerPrefs.SetString ("rateUs", "rated");
			GameOverDialouge dialog = GameOver ("completed", level, unlocked);
			Assert.Equal (next, PlayerPrefs.GetInt (GameConstants.keyForLevel));
			Assert.Equal (unlockedAfter, PlayerPrefs.GetInt ("UnlockedLevel"));
			Assert.Equal (new[] { true, false }, Active (dialog.gameOver, dialog.rateUsDilouge));
		}
	}

	[Fact]
	public void GameOverAfterAFailedLevelShowsTheFailLayoutAndItsButtonsRaiseTheirEvents () {
		GameOverDialouge dialog = GameOver ("falied", 3, 3);
		Assert.Equal (new[] { false, true, true, false }, Active (dialog.levelCompleteText, dialog.levelFailText, dialog.gameOver, dialog.next.gameObject));
		Assert.False (dialog.next.GetComponent<SpriteRenderer> ().enabled);
		// The failed layout moves restart to x = 0 and hides next's sprite while next stays
		// inactive.
		Assert.Equal (new Vector3 (0, 1, 0), dialog.restart.transform.localPosition);
		Assert.Equal (3, PlayerPrefs.GetInt ("UnlockedLevel"));
		Touch (dialog.restart);
		Assert.Equal (2, Application.loadedLevel);
		// A fresh dialog supplies the main menu button for the second check.
		Touch (GameOver ("falied", 3, 3).mainMenu);
		Assert.Equal (0, Application.loadedLevel);
	}

	[Fact]
	public void GridPickerSavesTheLevelAndLoadsAfterTwoSeconds () {
		// nextLevelNumber is the scene index that the grid loads after its delay.
		GridSelection grid = Add<GridSelection> (g => { g.laoding = Make (false); g.ui = Make (); g.nextLevelNumber = 3; });
		Frames (1);
		grid.SelectedElement (4);
		Assert.Equal (4, PlayerPrefs.GetInt (GameConstants.keyForLevel));
		Assert.Equal (new[] { true, false }, Active (grid.laoding, grid.ui));
		// At 1.5 seconds the grid still exists. One more second passes the two-second mark and
		// loads scene 3.
		Frames (1, 1.5f);
		Assert.True (grid);
		Frames (1, 1);
		Assert.Equal (3, Application.loadedLevel);
		// The back button of a second grid loads scene 1 right away.
		Add<GridSelection> (g => { g.laoding = Make (false); g.ui = Make (); }).backButtonAction ();
		Assert.Equal (1, Application.loadedLevel);
	}

	/// <summary>
	/// The number object gets an Image, whose sprite the picker swaps per page. The loading and
	/// lock dialogs start hidden.
	/// </summary>
	static LevelSelectionScript Picker () {
		SceneManager scenes = Add<SceneManager> ();
		return Add<LevelSelectionScript> (p => {
			p.sceneManager = scenes;
			p.number = Make ();
			p.number.AddComponent<Image> ();
			p.loadingImage = Make (false);
			p.lockDialog = Make (false);
		});
	}

	[Fact]
	public void PagedPickerPlaysUnlockedLevelsAndLocksTheOthers () {
		LevelSelectionScript picker = Picker ();
		// With PlayerPrefs cleared, UnlockedLevel reads 1 once the picker has started.
		Assert.Equal (1, PlayerPrefs.GetInt ("UnlockedLevel"));
		picker.Next_Level ();
		// The sprite's name is its resource path, so it shows which page is displayed.
		Assert.Equal ("2D/Level Selection/Numbers/2", picker.number.GetComponent<Image> ().sprite.name);
		Assert.Equal (2, PlayerPrefs.GetInt (GameConstants.keyForLevel));
		// Level 2 is above UnlockedLevel 1, so Play shows the lock dialog and keeps the picker.
		picker.Play ();
		Assert.True (picker.lockDialog.activeSelf);
		Assert.True (picker);
		picker.Back_Level ();
		picker.Play ();
		// Level 1 is unlocked, so Play destroys the picker, loads scene 2 and saves level 1.
		Assert.False (picker);
		Assert.Equal (2, Application.loadedLevel);
		Assert.Equal (1, PlayerPrefs.GetInt (GameConstants.keyForLevel));
	}

	[Fact]
	public void PagedPickerStaysWithinOneToTenAndEscapeGoesBack () {
		LevelSelectionScript picker = Picker ();
		// Paging back from 1 stays at 1, and twelve steps forward stop at 10.
		picker.Back_Level ();
		Assert.Equal (1, PlayerPrefs.GetInt (GameConstants.keyForLevel));
		for (int i = 0; i < 12; i++) {
			picker.Next_Level ();
		}
		Assert.Equal (10, PlayerPrefs.GetInt (GameConstants.keyForLevel));
		// Re-enabling resets the display to page 1, which is unlocked, so Play loads scene 2.
		picker.gameObject.SetActive (false);
		picker.gameObject.SetActive (true);
		Assert.Equal ("2D/Level Selection/Numbers/1", picker.number.GetComponent<Image> ().sprite.name);
		picker.Play ();
		Assert.Equal (2, Application.loadedLevel);
		picker = Picker ();
		// Holding Escape for a single frame destroys the picker and loads scene 0.
		Input.SetKey (KeyCode.Escape, true);
		Frames (1);
		Input.SetKey (KeyCode.Escape, false);
		Assert.False (picker);
		Assert.Equal (0, Application.loadedLevel);
	}

	/// <summary>
	/// Both image lists get the same array, so one index checks both images.
	/// </summary>
	static LevelSelection Pager (Sprite[] pictures) {
		Add<GameManager> ();
		return Add<LevelSelection> (p => {
			p.levelImage = Add<Image> ();
			p.levelTextImage = Add<Image> ();
			p.lockedImage = Add<Image> ();
			p.lockedTextImage = Add<Image> ();
			p.levelImages = pictures;
			p.levelTextImages = pictures;
			p.tapToStart = Make ();
			p.objectiveText = Add<Text> ();
		});
	}

	[Fact]
	public void PagerShowsLockOverlaysOnLockedLevelsOnlyAndPlaysUnlockedOnes () {
		PlayerPrefs.SetInt ("UnlockedLevel", 2);
		// Ten distinct sprites let Assert.Same tell the pages apart.
		Sprite[] pictures = Enumerable.Range (1, 10).Select (i => new Sprite ()).ToArray ();
		LevelSelection pager = Pager (pictures);
		foreach (var (level, locked, objective) in new[] { (1, false, "Destroy 2 Enemies"), (3, true, "Destroy 3 Enemies") }) {
			while (GameManager.instance.Level < level) {
				pager.NextLevel ();
			}
			Assert.Same (pictures[level - 1], pager.levelImage.sprite);
			Assert.Same (pictures[level - 1], pager.levelTextImage.sprite);
			// With 2 unlocked, level 1 shows tap-to-start and the objective, and level 3 shows the
			// two lock overlays instead.
			Assert.Equal (new[] { locked, locked, !locked, !locked }, Active (pager.lockedImage.gameObject, pager.lockedTextImage.gameObject, pager.tapToStart, pager.objectiveText.gameObject));
			Assert.Equal (objective, pager.objectiveText.text);
		}
		// Level 3 is locked, so PlayGame keeps the pager. One step back to level 2 plays, loads
		// scene 2 and saves 2.
		pager.PlayGame ();
		Assert.True (pager);
		pager.PreviousLevel ();
		pager.PlayGame ();
		Assert.False (pager);
		Assert.Equal (2, Application.loadedLevel);
		Assert.Equal (2, PlayerPrefs.GetInt (GameConstants.keyForLevel));
	}

	[Fact]
	public void PagerStartsAtLevelOneOnEnableAndStaysWithinTen () {
		// Ten empty slots are enough, since this test only checks GameManager's level range.
		LevelSelection pager = Pager (new Sprite[10]);
		pager.PreviousLevel ();
		Assert.Equal (1, GameManager.instance.Level);
		for (int i = 0; i < 12; i++) {
			pager.NextLevel ();
		}
		Assert.Equal (10, GameManager.instance.Level);
		pager.gameObject.SetActive (false);
		pager.gameObject.SetActive (true);
		// Re-enabling the pager resets the level to 1.
		Assert.Equal (1, GameManager.instance.Level);
	}

	[Fact]
	public void LevelDescriptionSetsItsTextOnStart () {
		// Level 3 is saved before the description starts, and its text is chosen from that level.
		PlayerPrefs.SetInt (GameConstants.keyForLevel, 3);
		LeveDescription description = Add<LeveDescription> (d => d.textMesh = d.gameObject.AddComponent<TextMesh> ());
		Frames (1);
		Assert.Equal ("Hit All circles in given Time!", description.textMesh.text);
	}

	[Fact]
	public void HelpButtonShowsTheHelp () {
		// The help object starts hidden, so touching the button is what shows it.
		HelpScript help = Add<HelpScript> (h => { h.helpObject = Make (false); h.helpButton = Button (); });
		Frames (1);
		Touch (help.helpButton);
		Assert.True (help.helpObject.activeSelf);
	}
}
