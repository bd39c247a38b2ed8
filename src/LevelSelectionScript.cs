/*
 * Lets the player pick a level from 1 to 10 with next and back buttons, shows the number as a
 * sprite loaded from Resources, and saves the pick under GameConstants.keyForLevel. On enable it
 * reads the unlocked count, which Play uses to either start gameplay or show the lock dialog.
 */
using UnityEngine;
using UnityEngine.UI ;

public class LevelSelectionScript : MonoBehaviour {
	
	public SceneManager sceneManager;
	
	private int levelNum = 1;
	
	public GameObject next;
	public GameObject back;
	public GameObject number;
	
	public GameObject LevelImage;

	public GameObject imagesObj ;
	public GameObject levelBtnObj ;

	public GameObject levelIcon ;
	
	public GameObject[] LevelImages;
	public GameObject[] Buttons;
	
	public GameObject leftBtn;
	public GameObject rightBtn;
	public GameObject backBtn;
	public GameObject driveBtn ;

	public GameObject lockDialog ;
	public GameObject lockDialogOkButton ;

	public GameObject loadingImage ;
	
	private Rect touchRect;
	
	public Texture aTexture;
	
	private int unlockLevelNum = 0;
	
	private RaycastHit hit;
	private Ray myRay;
	private bool isMove;
	
	private void OnApplicationQuit()
	{
		Debug.Log ("   *****   Unity3D :     OnApplicationQuit()    called");
	}
	
	public void Next_Level()
	{
		// The check comes before the increment, so 9 moves to 10 and 10 is the top.
		if(levelNum <= 9)
		{
			levelNum = levelNum + 1;
			
			Debug.Log("Level Number "+ levelNum +" is Clicked ");
			
			// The sprite's name is the number itself, so level 3 loads Numbers/3.
			number.GetComponent<Image>().sprite =(Sprite) Resources.Load("2D/Level Selection/Numbers/"+ levelNum,typeof(Sprite));
		
			// The choice is saved under GameConstants.keyForLevel each time it changes.
			PlayerPrefs.SetInt(GameConstants.keyForLevel,levelNum);
		}
	}
	
	public void Back_Level()
	{
		// Stops at 1, the lowest level.
		if(levelNum > 1)
		{
			levelNum = levelNum - 1;
			
			Debug.Log("Level Number "+ levelNum +" is Clicked ");
			number.GetComponent<Image>().sprite =(Sprite) Resources.Load("2D/Level Selection/Numbers/"+ levelNum,typeof(Sprite));
		
			PlayerPrefs.SetInt(GameConstants.keyForLevel,levelNum);
		}
	}

	void OnEnable()
	{
		// Each time the picker opens, the choice, its number and the saved choice are reset to level 1.
		PlayerPrefs.SetInt(GameConstants.keyForLevel,1);
		levelNum = 1;
		number.GetComponent<Image>().sprite =(Sprite) Resources.Load("2D/Level Selection/Numbers/"+ levelNum,typeof(Sprite));
		
		// A missing key reads as 0, so on a first run level 1 is recorded as unlocked.
		if(PlayerPrefs.GetInt("UnlockedLevel") == 0 )
		{
			PlayerPrefs.SetInt("UnlockedLevel",1);
			unlockLevelNum = PlayerPrefs.GetInt("UnlockedLevel");
		}
		else
		{
			unlockLevelNum = PlayerPrefs.GetInt("UnlockedLevel");
		}
		Debug.Log ("LEvel Selection: Unlcoked Levels:" + unlockLevelNum);
		
		unlockLevels(unlockLevelNum);
	}
	
	void OnGUI()
	{

	}
	
	void Update () 
	{
		if (Input.GetKey(KeyCode.Escape)) 
		{
			// back to start scene from LevelSelection
			Application.LoadLevel(0);
		}
	}

	public void Play()
	{
		// Levels up to and including the unlocked count can start; with 2 unlocked, level 3 opens
		// the lock dialog.
		if(unlockLevelNum >= levelNum )
		{
			loadingImage.SetActive(true);
			sceneManager.LoadGamePlay();
		}
		else
		{
			Debug.Log("hello");
			lockDialog.SetActive(true);
		}
	}
	
	void unlockLevels(int unlockedLevel)
	{
		for(int i = 0; i < unlockedLevel; i++)
		{
		}
	}
	
	bool isInBounds(Vector2 position)
	{
		// Screen y grows upward but the rect's y grows downward, so y is flipped: with height 800,
		// y 100 becomes 700.
		Vector2 invertedPosition = new Vector2(position.x, Screen.height - position.y);
		return touchRect.Contains(invertedPosition);
	}
}
