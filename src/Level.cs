using UnityEngine;

/// <summary>
/// One level, a child of LevelManager; the Player entering its finish trigger completes it.
/// </summary>
public class Level : MonoBehaviour {
	public static event System.Action<GameObject> levelCompletedEvent;

	void OnTriggerEnter (Collider other) {
		if (other.tag == "Player" && levelCompletedEvent != null) {
			levelCompletedEvent (gameObject);
		}
	}
}
