/*
 * Runs the fail dialog. When it appears, it pauses the current vehicle's controls and shows ads.
 * Its restart and back buttons, wired in Start if assigned, load scene index 2 and scene index 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class failScript : MonoBehaviour
{
    public DialogButton restart;
    public DialogButton back;
    public VehicalManager vmgr;

    private void backAction(GameObject sender)
    {
        Application.LoadLevel(1);
    }

    private void OnEnable()
    {
        this.vmgr.PauseCurrentVehical();
        AdNetwork.showAdMobInterstitial();
        AdNetwork.showAdMob();
    }

    private void restartAction(GameObject sender)
    {
        Application.LoadLevel(2);
    }

    private void Start()
    {
        if (this.restart)
        {
            // Handlers are attached in Start, so they are added once per component rather than on
            // every enable.
            this.restart.TouchDown_Click_Event += this.restartAction;
        }
        if (this.back)
        {
            this.back.TouchDown_Click_Event += this.backAction;
        }
    }

    private void Update()
    {
    }
}
