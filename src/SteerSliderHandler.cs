/*
 * Slider callback that copies the slider's current value straight into the BikeInputController
 * steer value.
 */
using UnityEngine;
using UnityEngine.UI;

public class SteerSliderHandler : MonoBehaviour
{
    public BikeInputController bic;

    public void OnValueChange(Slider slider)
    {
        this.bic.steer = slider.value;
    }

    private void Start()
    {
    }

    private void Update()
    {
    }
}
