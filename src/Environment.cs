using UnityEngine;

/// <summary>
/// The scene's weather and time of day, set in the Inspector and announced on start.
/// </summary>
public class Environment : MonoBehaviour {
	public enum EnvironmentStates { day, evningWindy, evningNightWindy }

	public static EnvironmentStates CurrentEnvironment;
	public static event System.Action<EnvironmentStates> EnvoirnmentStateChangeEvent;
	public EnvironmentStates state;

	void Start () {
		CurrentEnvironment = state;
		if (EnvoirnmentStateChangeEvent != null) {
			EnvoirnmentStateChangeEvent (state);
		}
	}
}
