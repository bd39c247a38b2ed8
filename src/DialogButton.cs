using UnityEngine;

public class DialogButton : MonoBehaviour {
	public event System.Action<GameObject> TouchDown_Click_Event;

	// Unity sends this to the touched button's collider.
	void OnMouseDown () {
		if (TouchDown_Click_Event != null) {
			TouchDown_Click_Event (gameObject);
		}
	}

	public void SetActive (bool value) {
		gameObject.SetActive (value);
	}
}
