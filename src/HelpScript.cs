/*
 * Shows the help object whenever the help button raises its touch-down click event, subscribed in
 * Start.
 */
using UnityEngine;

public class HelpScript : MonoBehaviour {

	public GameObject helpObject ;
	public DialogButton helpButton ;


	// Use this for initialization
	void Start () {
		helpButton.TouchDown_Click_Event += helpAction ;

	}

	void helpAction(GameObject sender)
	{
		helpObject.SetActive(true);
	}
}
