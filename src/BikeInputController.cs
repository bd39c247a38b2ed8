using UnityEngine;

/// <summary>
/// The bike's input as the control handlers write it: accelrate 1 throttle, -1 brake, 0 released;
/// steer -1 left to 1 right.
/// </summary>
public class BikeInputController : MonoBehaviour {
	public float accelrate;
	public float steer;
}
