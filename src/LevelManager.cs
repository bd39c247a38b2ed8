using UnityEngine;
using System;

/// <summary>
/// Level Manager script. 
/// This is a parent class that will be used to kepp track of each level state,
/// note: Every level needs to have this component added for complete functioning.
/// </summary>
public class LevelManager : MonoBehaviour {

	//holds the state of level if completed or not
	bool completed;
	//array of available levels
	public GameObject[] levels;
	//holds reference for failed dialouge gameobject
	public GameObject failDialouge ;
	//holds reference of winning dialouge gameobbject
	public GameObject SuccessDialouge ;
	//holds the time object reference.
	public LevelTime levelTime ;
	//holds the vehical manager reference
	public VehicalManager vmgr ;



	GameObject currentLevel ;


	// Use this for initialization
	void Start () {
	

		// Time scale persists between scenes, so it is set back to normal speed here.
		Time.timeScale = 1 ;

		Debug.Log("start called");
		// Each child is one level, in child order. All of them start hidden so that only the
		// chosen one is shown.
		levels = new GameObject[transform.childCount];

		for(int i = 0 ; i < transform.childCount ; i++)
		{
			levels[i] = transform.GetChild(i).gameObject ;
			levels[i].SetActive(false);
		}

		//enable the current level.
		ActivateCurrentLevel();
	
	}

	/// <summary>
	/// Subscribed here and removed in OnDisable, so the static event never calls a disabled or
	/// destroyed manager.
	/// </summary>
	void OnEnable()
	{
		Debug.Log("enabled called");
		//subscribing for objective completed event .
		Level.levelCompletedEvent += levelComplete;
	}

	void ActivateCurrentLevel()
	{
		// The stored number is 1-based, so level 1 maps to levels[0]. It must be between 1 and the
		// child count.
		int level = PlayerPrefs.GetInt(GameConstants.keyForLevel) ;
		Debug.Log("activating level number:"+level);
		currentLevel = levels[level-1] ;
		currentLevel.SetActive(true);
	}

	void setArrow()
	{

	}
	/// <summary>
	///  Called when the trigger is hit
	///  Note: This is depricated since we now have objectives working
	/// </summary>
	/// <param name="obj">Object.</param>
	void objectiveTriggerCallBack(GameObject obj)
	{
		Debug.Log("LevelManager --> objectiveTriggerCallBack() - objective Name "+obj.name);
		
		
	}
	/// <summary>
	///  called after the objectve is Completed
	///  Note : This is depricated since we now have objectives working
	/// </summary>
	/// <param name="obj">Object.</param>
	void ObjectiveCompletedCallBack(GameObject obj)
	{
		Debug.Log("LevelManager --> ObjectiveCompletedCallBack() - objective Name "+obj.name);
		

	}

	/// <summary>
	/// this a callBack function from Level. When the entire level objective is completed.
	/// </summary>
	/// <param name="obj">Object.</param>
	public void levelComplete(GameObject obj)
	{
		PlayerPrefs.SetString("levelState", "completed");
		SuccessDialouge.SetActive(true);
		levelTime.timeEnabled = false ;
		vmgr.PauseCurrentVehical();
		// Destroying the manager disables it, which unsubscribes it from the completion event.
		Destroy(transform.gameObject);
		Debug.Log("LevelManager--> levelComplete");
	}

	void succ()
	{
		completed = false ;
		SuccessDialouge.SetActive(true);
		levelTime.timeEnabled = false ;
		vmgr.PauseCurrentVehical();
		
		// Unlike levelComplete, this also hides the current vehicle.
		vmgr.currentVehical.gameObject.SetActive(false);
		Destroy(gameObject);
	}

	/// <summary>
	/// when the level is failed.
	/// </summary>
	public void levelFailed(GameObject obj)
	{
		// On failure the manager stays alive, so the fail dialog can sit over the paused level.
		Debug.Log("LevelManager--> failed : by :"+obj.name);
		levelTime.timeEnabled = false ;
		PlayerPrefs.SetString("levelState", "falied");
		failDialouge.SetActive(true);
		vmgr.PauseCurrentVehical();
	}

	void OnDisable()
	{
		Level.levelCompletedEvent -= levelComplete;
	}

	public GameObject getCurrentLevel()
	{
		// This is null until Start has activated a level.
		return currentLevel;
	}


}
