/*
 * Pauses and resumes the current vehicle by toggling its controls object. Resuming also
 * reactivates the vehicle object itself, while pausing leaves that object as it is.
 */
using UnityEngine;

public class VehicalManager : MonoBehaviour
{
    public Vehicle[] vehicals;
    public Vehicle currentVehical;

    private void Start()
    {
    }

    private void Update()
    {
    }

    public void PauseCurrentVehical()
    {
        this.currentVehical.VehicleControls.SetActive(false);
    }

    public void resumeCurrentVehical()
    {
        this.currentVehical.VehicleControls.SetActive(true);
        this.currentVehical.VehicleObject.SetActive(true);
    }
}
