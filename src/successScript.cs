/*
 * Runs the level-complete dialog. On enable, it pauses the current vehicle's controls and shows
 * ads. Start hooks the next, back and restart buttons when they are assigned. Next advances the
 * saved level number and then loads scene index 2, restart loads scene 2 without changing the
 * level, and back loads scene 0.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class successScript : MonoBehaviour
{
    public DialogButton next;
    public DialogButton back;
    public DialogButton restart;
    public VehicalManager vmgr;

    private void backAction(GameObject sender)
    {
        Application.LoadLevel(0);
    }

    /// <summary>
    /// Advances the saved level, wrapping after 10: 10 becomes 11, then 1. With no saved key GetInt
    /// gives 0, so next is 1. Then the gameplay scene loads it.
    /// </summary>
    public void nextLevel(GameObject sender)
    {
        int level = PlayerPrefs.GetInt(GameConstants.keyForLevel) + 1;
        if (level > 10)
        {
            level = 1;
        }
        PlayerPrefs.SetInt(GameConstants.keyForLevel, level);
        // Writing PlayerPrefs to disk before the scene load keeps the new level even if the app
        // closes soon after.
        PlayerPrefs.Save();
        Application.LoadLevel(2);
    }

    private void OnEnable()
    {
        this.vmgr.PauseCurrentVehical();
        AdNetwork.showAdMobInterstitial();
        AdNetwork.showAdMob();
    }

    private void restartaction(GameObject sender)
    {
        Application.LoadLevel(2);
    }

    private void Start()
    {
        if (this.next)
        {
            this.next.TouchDown_Click_Event += this.nextLevel;
        }
        if (this.back)
        {
            this.back.TouchDown_Click_Event += this.backAction;
        }
        if (this.restart)
        {
            this.restart.TouchDown_Click_Event += this.restartaction;
        }
    }

    private void Update()
    {
    }
}
