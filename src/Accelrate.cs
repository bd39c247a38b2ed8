/*
 * Touch-event callbacks for the throttle button: pressing sets the shared BikeInputController
 * accelrate to 1, and releasing sets it back to 0.
 */
using UnityEngine;

public class Accelrate : MonoBehaviour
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
        this.bic.accelrate = 1f;
        Debug.Log("Accelrate Touch Begin");
    }

    private void Update()
    {
    }
}
