/*
 * Level picker that saves the chosen number to PlayerPrefs and shows a loading object. After a
 * two-second wait it loads the scene at index nextLevelNumber, which is a fixed field and not the
 * chosen level.
 */
using UnityEngine;
using System.Collections;

public class GridSelection : MonoBehaviour {
	public GameObject laoding;
	public GameObject ui;
	public int nextLevelNumber=1;
	private int currentSelectedLevel=1;

	// Use this for initialization
	void Start () {
		selectLeve(currentSelectedLevel);
	}
	public void SelectedElement(int number){
		Debug.Log ("Level Selected:" + number);
		currentSelectedLevel = number;
		selectLeve(currentSelectedLevel);
		playButtonAction();
	}
	public void ChangeState(GameObject sender){
		Debug.Log ("button name" +sender.name);

	}
	/// <summary>
	/// Saves at once so the choice is still there in the scene loaded next.
	/// </summary>
	private void selectLeve(int level){
		PlayerPrefs.SetInt (GameConstants.keyForLevel, level);
		PlayerPrefs.Save ();
	}
	public void playButtonAction(){
		laoding.SetActive (true);
		ui.SetActive (false);
		StartCoroutine (nextLevel ());
		Debug.Log ("calling method end");
	
	}
	IEnumerator nextLevel(){
		Debug.Log ("first in method");
		yield return new WaitForSeconds (2);
		Debug.Log ("after delay");
			Application.LoadLevel (nextLevelNumber);
		
	}

	public void backButtonAction(){
		Application.LoadLevel (1);
	}
}
