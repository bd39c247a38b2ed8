/*
 * Spawns the particle object once, on the first collision only, and destroys that copy twenty
 * seconds later.
 */
using UnityEngine;

public class HydrantHitShower : MonoBehaviour {

	public Transform targetTransform ;

	public Object particel ;

	private bool initiated = false ;

	// Use this for initialization
	void Start () {
	
	}
	
	void OnCollisionEnter()
	{
		if(!initiated){
		initiated = true ;
		Debug.Log("Hydrant hit") ;
		if(!targetTransform)
			targetTransform = transform.GetChild(0);
		Object obj = Instantiate(particel,targetTransform.position,targetTransform.rotation);
		Destroy(obj,20) ;
		}
	}
}
