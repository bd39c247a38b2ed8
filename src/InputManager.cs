using UnityEngine;
using UnityEngine.UI;

public class InputManager : MonoBehaviour {

	public Button breakButton ;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {

	}

	/// <summary>
	/// Both click handlers only write to the log.
	/// </summary>
	public void clickStart()
	{
		Debug.Log("clickStart");
	}

	public void clickEnd()
	{
		Debug.Log("clickEnd");
	}
}
