/*
 * Button callbacks that write a fixed steer value into the shared BikeInputController: -1 for
 * left, 1 for right and 0 to centre.
 */
using UnityEngine;

public class BikeSteerButtonHandler : MonoBehaviour
{
    public BikeInputController bic;

    public void NoSteer()
    {
        this.bic.steer = 0f;
    }

    private void Start()
    {
    }

    public void SteerLeft()
    {
        this.bic.steer = -1f;
    }

    public void SteerRight()
    {
        this.bic.steer = 1f;
    }

    private void Update()
    {
    }
}
