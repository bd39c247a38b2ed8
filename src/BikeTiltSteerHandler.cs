/*
 * Steers the bike from device tilt while this component is enabled, writing the accelerometer's
 * scaled x reading into the BikeInputController steer value every frame.
 */
using UnityEngine;

public class BikeTiltSteerHandler : MonoBehaviour
{
    public BikeInputController bic;
    /// <summary>
    /// Mirrors the component's enabled state; OnEnable sets it true and OnDisable sets it false.
    /// </summary>
    private bool tiltSteerEnabled;
    public float gyroTiltMultiplier = 1f;

    private void OnDisable()
    {
        Debug.Log("BikeTiltSteerHandler OnDisable called");
        this.tiltSteerEnabled = false;
    }

    private void OnEnable()
    {
        Debug.Log("BikeTiltSteerHandler OnEnable called");
        this.tiltSteerEnabled = true;
    }

    private void Update()
    {
        if (this.tiltSteerEnabled)
        {
            // Example: a tilt x of 0.3 with a multiplier of 2 gives steer 0.6, and no clamping is
            // applied here.
            this.bic.steer = Input.acceleration.x * this.gyroTiltMultiplier;
        }
    }
}
