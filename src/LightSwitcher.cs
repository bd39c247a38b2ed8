/*
 * Turns its lights off at start, then turns them on if the environment is in one of the two windy
 * evening states, checked at start and on each state-change event.
 */
using UnityEngine;

public class LightSwitcher : MonoBehaviour {

	// holds the lights
	public GameObject[] LightsToTurnOn ;

	// Use this for initialization
	void Start () {

		for(int i = 0; i < LightsToTurnOn.Length ; i++  )
		{
			LightsToTurnOn[i].SetActive(false);
		}

		changeLightState(Environment.CurrentEnvironment);
	}

	void OnEnable()
	{
		Environment.EnvoirnmentStateChangeEvent += changeLightState ;
	}

	
	// Update is called once per frame
	void Update () {
	
	}

	void changeLightState(Environment.EnvironmentStates state)
	{
		Debug.Log("Current Env: " + Environment.CurrentEnvironment);

		// Reads the static current state, not the passed one, and other states never switch the
		// lights back off.
		if(Environment.CurrentEnvironment == Environment.EnvironmentStates.evningNightWindy || Environment.CurrentEnvironment == Environment.EnvironmentStates.evningWindy)
			for(int i = 0; i < LightsToTurnOn.Length ; i++  )
			{
				LightsToTurnOn[i].SetActive(true);
			}

	}

	void OnDisable()
	{
		Environment.EnvoirnmentStateChangeEvent -= changeLightState ;
	}
}
