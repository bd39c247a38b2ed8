/*
 * Sets a TextMesh to the goal text for the level number stored in PlayerPrefs when the object
 * starts.
 */
using UnityEngine;

public class LeveDescription : MonoBehaviour {
	public TextMesh textMesh;
	// Use this for initialization
	void Start () {
		// GetInt returns 0 when the key was never set, which falls through to the default text.
		int level=PlayerPrefs.GetInt(GameConstants.keyForLevel);
		setDescriptionForLevel (level);
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Levels 1-14 each have a goal text. Level 0 and levels above 14 get the general text.
	/// </summary>
	void setDescriptionForLevel(int level){
		// Levels 2-6 share one text and 7-9 add a hidden-circle hint. Level 10 adds the same hint
		// to the timed-drive text that 11-14 use, and level 9's text has an extra space before the
		// line break. Negative numbers also reach the default.
		switch (level) {
		case 1:
			textMesh.text="Dont Drop The boxes!";
			break;
		case 2:
			textMesh.text="Hit All circles in given Time!";
			break;
		case 3:
			textMesh.text="Hit All circles in given Time!";
			break;
		case 4:
			textMesh.text="Hit All circles in given Time!";
			break;
		case 5:
			textMesh.text="Hit All circles in given Time!";
			break;
		case 6:
			textMesh.text="Hit All circles in given Time!";
			break;	

		case 7:
			textMesh.text="Hit All circles in given Time!\nHint: find hidden circle.";
			break;
		case 8:
			textMesh.text="Hit All circles in given Time!\nHint: find hidden circle.";
			break;
		case 9:
			textMesh.text="Hit All circles in given Time! \nHint: find hidden circle.";
			break;
			case 10:
			textMesh.text="Acheive by driving through circle in 2 minutes!\nHint: find hidden circle.";
				break;
		case 11:
			textMesh.text="Acheive by driving through circle in 2 minutes!";
				break;
		case 12:
			textMesh.text="Acheive by driving through circle in 2 minutes!";
				break;
		case 13:
			textMesh.text="Acheive by driving through circle in 2 minutes!";
				break;
		case 14:
			textMesh.text="Acheive by driving through circle in 2 minutes!";
				break;
		default:
				textMesh.text="- Go to Bus Stops,\n- Hit All Check points,\n- Time is running out!";
				break;
		}
	}
}
