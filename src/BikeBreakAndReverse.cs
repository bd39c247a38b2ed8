/*
 * Touch-event callbacks for the brake/reverse button: pressing sets the shared BikeInputController
 * accelrate to -1, and releasing returns it to 0, the same value the throttle button writes on
 * release.
 */
using UnityEngine;

public class BikeBreakAndReverse : MonoBehaviour
{
    public BikeInputController bic;

    private void Start()
    {
    }

    public void EventEnd(GameObject obj)
    {
        this.bic.accelrate = 0f;
        Debug.Log(" Accelrate Touch End");
    }

    public void EventStart(GameObject obj)
    {
        this.bic.accelrate = -1f;
        Debug.Log("Accelrate Touch Begin");
    }

    private void Update()
    {
    }
}
