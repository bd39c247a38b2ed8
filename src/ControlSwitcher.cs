/*
 * Keeps one of several control-scheme objects active and cycles through them. On start or enable,
 * setDefault disables all of them and activates index 0. SwitchControl moves the index forward,
 * wrapping to 0, and then repeats the same disable-then-activate step.
 */
using UnityEngine;

public class ControlSwitcher : MonoBehaviour
{
    public GameObject[] controls;
    private int controlIndex;
    public int currentControl = 1;

    private void activateCurrentControl()
    {
        this.controls[this.controlIndex].SetActive(true);
    }

    private void DisableAllControls()
    {
        foreach (GameObject obj in this.controls)
        {
            obj.SetActive(false);
        }
    }

    private void OnEnable()
    {
        this.controlIndex = this.currentControl - 1;
        this.setDefault();
    }

    private void setDefault()
    {
        this.controlIndex = 0;
        this.DisableAllControls();
        this.activateCurrentControl();
    }

    private void Start()
    {
        this.controlIndex = this.currentControl - 1;
        this.setDefault();
    }

    public void SwitchControl()
    {
        this.toggleControl();
        // Disabling all of them before activating one turns off the previous scheme, whatever
        // index it had.
        this.DisableAllControls();
        this.activateCurrentControl();
    }

    private void toggleControl()
    {
        // Example with three controls: index 2 becomes 3, which equals Length, so it wraps to 0.
        this.controlIndex++;
        if (this.controlIndex == this.controls.Length)
        {
            this.controlIndex = 0;
        }
    }

    private void Update()
    {
    }
}
