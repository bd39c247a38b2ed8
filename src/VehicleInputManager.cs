/*
 * Turns the accelerate and brake button states into one motor input value: 1 while accelerating,
 * -1 while braking, and 0 when either is released.
 */
using UnityEngine;

public class VehicleInputManager : MonoBehaviour
{
    private float motorInputValue;

    public void Accelrate(bool accel)
    {
        if (accel)
        {
            Debug.Log("Accelrate car");
            this.motorInputValue = 1f;
        }
        else
        {
            Debug.Log("De-Accelrate car");
            this.motorInputValue = 0f;
        }
    }

    public void Break(bool vehicleBreak)
    {
        // Both methods write the same field, so releasing either button resets it to 0 even if the
        // other button is still held.
        if (vehicleBreak)
        {
            Debug.Log("Break car");
            this.motorInputValue = -1f;
        }
        else
        {
            Debug.Log("release break car");
            this.motorInputValue = 0f;
        }
    }

    private void Start()
    {
    }

    private void Update()
    {
    }
}
