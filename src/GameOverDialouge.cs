/*
 * Shows the end-of-level dialog for the outcome stored in PlayerPrefs under "levelState". After a
 * completed level it first advances the saved level, and sometimes the unlocked level. Start hides
 * every panel, then turns on only the pieces for that outcome. Button presses are passed on as the
 * static resetGameEvent or MainMenuEvent, so their subscribers decide what next, restart and main
 * menu do.
 */
using UnityEngine;

public class GameOverDialouge : MonoBehaviour {
	public static event System.Action resetGameEvent;
	public static event System.Action MainMenuEvent;
	public DialogButton next;
	public DialogButton restart;
	public DialogButton mainMenu;
	public GameObject levelCompleteText;
	public GameObject levelFailText;
	public GameObject normalControls;
	public GameObject craneControls;
	public GameObject common2d;
	public GameObject gameOver;
	public GameObject rateUsDilouge;
	
	
	
	// Use this for initialization
	void Start () {
		// Switches the stored "endAd" value between its two strings each time the dialog starts;
		// any other value, including none, is left as is.
		if (PlayerPrefs.GetString ("endAd") == "cb") {
			PlayerPrefs.SetString("endAd","mo");
				}else if(PlayerPrefs.GetString ("endAd") == "mo") {
			PlayerPrefs.SetString("endAd","cb");
		}
		normalControls.SetActive (false);
		craneControls.SetActive (false);
		common2d.SetActive (false);
		gameOver.SetActive (false);
		rateUsDilouge.SetActive (false);
		levelCompleteText.SetActive(false);
		levelFailText.SetActive(false);
		if (PlayerPrefs.GetString ("levelState") == "completed") {
			int level=PlayerPrefs.GetInt(GameConstants.keyForLevel);
			int unlockedLevel=level+1;

			// Level 10 wraps back to 1, so both the saved level and the candidate unlock become 1.
			// Example: finishing level 4 saves 5, and if UnlockedLevel was 4 it is raised to 5.
			if(level==10){
				level=1;
				unlockedLevel=1;
			}
			Debug.Log("incremented level:"+unlockedLevel+" Totoal Unlocked Levels:"+PlayerPrefs.GetInt("UnlockedLevel")+" current Level:"+level);
			PlayerPrefs.SetInt(GameConstants.keyForLevel,unlockedLevel);
			Debug.Log("Setting Level number:"+unlockedLevel);
			// The unlock moves only when the finished level equals the highest unlocked one, so
			// replaying an earlier level leaves it unchanged.
			if(level==PlayerPrefs.GetInt("UnlockedLevel")){
				PlayerPrefs.SetInt("UnlockedLevel",unlockedLevel);
			}
			PlayerPrefs.Save();
			levelCompleteText.SetActive(true);
				if(PlayerPrefs.GetString("rateUs")=="rated"){
					gameOver.SetActive(true);
				}else{
					rateUsDilouge.SetActive(true);
				}
				next.GetComponent<SpriteRenderer>().enabled=true;
		}
		

		if (PlayerPrefs.GetString ("levelState") == "falied"){
			Debug.Log("gameonver dlg failed");
			gameOver.SetActive(true);
			levelCompleteText.SetActive(false);
			// Moves restart to x 0 in its parent's space, keeping y and z, since next is hidden on
			// failure.
			restart.transform.localPosition = new Vector3(0,restart.transform.localPosition.y,restart.transform.localPosition.z);
			levelFailText.SetActive(true);
			next.SetActive(false);
			next.GetComponent<SpriteRenderer>().enabled=false;
		}
	
	}
	void OnEnable(){
		// Subscriptions are paired with removals in OnDisable, so a disabled dialog stops reacting
		// to its buttons.
		next.TouchDown_Click_Event += nextButtonAction;
		restart.TouchDown_Click_Event += restartButtonAction;
		mainMenu.TouchDown_Click_Event += mainmeuButtonAction;

	}
	// Update is called once per frame
	void Update () {
	
	}
	void nextButtonAction(GameObject obj){

		if (resetGameEvent != null) {
			resetGameEvent();
		}
	}
	void restartButtonAction(GameObject obj){
		
		if (resetGameEvent != null) {
			resetGameEvent();
		}
	}
	void mainmeuButtonAction(GameObject obj){
		
		if (MainMenuEvent != null) {
			MainMenuEvent();
		}

	}

	void levelComplete(GameObject obj){

	}
	void OnDisable(){
		next.TouchDown_Click_Event -= nextButtonAction;
		restart.TouchDown_Click_Event -= restartButtonAction;
		mainMenu.TouchDown_Click_Event -= mainmeuButtonAction;
	}
}
