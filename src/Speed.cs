/*
 * Sets speed to ten times the distance moved since the previous physics step.
 */
using UnityEngine;

public class Speed : MonoBehaviour {

	public float speed;

	private Vector3 lastPosition = Vector3.zero;
	
	void Start () {
	
	}
	

	void FixedUpdate () {
		speed = (transform.position - lastPosition).magnitude * 10;
		lastPosition = transform.position;
	    }
}
