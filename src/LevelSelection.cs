/*
 * Drives a level browser over GameManager's current level. Each step changes GameManager's level
 * first, then redraws the preview, the lock overlay, the start prompt and the objective. Enabling
 * the panel always restarts browsing at level 1. PlayGame saves the level for the gameplay scene
 * and loads scene index 2, but only for an unlocked level.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSelection : MonoBehaviour {
    public Image levelImage;
    public Image levelTextImage;
    public Image lockedTextImage;
    public Image lockedImage;
    public Sprite[] levelImages;
    public Sprite[] levelTextImages;
    public GameObject tapToStart;
    public Text objectiveText;

    void OnEnable() {
        resetLevels();
    }

    void resetLevels() {
        // Overwrites GameManager's level before redrawing, so closing and reopening the panel
        // loses the browsed position.
        GameManager.instance.Level = 1;
        updateScene();
    }

    public void NextLevel() {
        GameManager.instance.NextLevel();
        updateScene();
    }

    public void PreviousLevel() {
        GameManager.instance.PreviousLevel();
        updateScene();
    }

    void updateScene() {
        Debug.Log("<color=red>" + GameManager.instance.Level + "</color>" + "--" + "<color=blue>" +
                  GameManager.instance.UnlockedLevel + "</color>");
        // Level is 1-based while the sprite arrays are 0-based, so level 3 uses element 2.
        var levelIndex = GameManager.instance.Level - 1;
        // A level beyond the image array keeps the previous sprite.
        if (levelImages.Length > levelIndex) {
            levelImage.sprite = levelImages[levelIndex];
        }
        if (levelTextImage && levelTextImages[levelIndex]) {
            levelTextImage.sprite = levelTextImages[levelIndex];
        }
        // A locked level shows the lock overlay and hides the start prompt and the objective. The
        // optional objects are null-checked because they may be unassigned.
        if (GameManager.instance.isCurrenLevelLocked()) {
            lockedImage.gameObject.SetActive(true);
            lockedTextImage.gameObject.SetActive(true);
            if (tapToStart) {
                tapToStart.SetActive(false);
            }
            if (objectiveText) {
                objectiveText.gameObject.SetActive(false);
            }
        }
        else {
            lockedImage.gameObject.SetActive(false);
            lockedTextImage.gameObject.SetActive(false);
            if (tapToStart) {
                tapToStart.SetActive(true);
            }
            if (objectiveText) {
                objectiveText.gameObject.SetActive(true);
            }
        }

        if (objectiveText) {
            UpdateObjectiveText();
        }
    }

    void UpdateObjectiveText() {
        // Levels outside 1-10 leave the previous objective text unchanged.
        switch (GameManager.instance.Level) {
            case 1:
                objectiveText.text = "Destroy 2 Enemies";
                break;
            case 2:
                objectiveText.text = "Destroy 2 Enemies";
                break;
            case 3:
                objectiveText.text = "Destroy 3 Enemies";
                break;
            case 4:
                objectiveText.text = "Destroy 3 Enemies";
                break;
            case 5:
                objectiveText.text = "Destroy 4 Enemies";
                break;
            case 6:
                objectiveText.text = "Destroy 4 Enemies";
                break;
            case 7:
                objectiveText.text = "Destroy 4 Enemies";
                break;
            case 8:
                objectiveText.text = "Destroy 5 Enemies";
                break;
            case 9:
                objectiveText.text = "Destroy 5 Enemies";
                break;
            case 10:
                objectiveText.text = "Destroy 5 Enemies";
                break;

        }
    }

    /// <summary>
    /// Locked levels are ignored here, so tapping start on one does nothing.
    /// </summary>
    public void PlayGame() {
        if (!GameManager.instance.isCurrenLevelLocked()) {
            PlayerPrefs.SetInt(GameConstants.keyForLevel, GameManager.instance.Level);
            Application.LoadLevel(2);
        }
    }
}
