/*
 * Shows the AdMob banner and an interstitial whenever this object is enabled, and hides the banner
 * when it is disabled.
 */
using UnityEngine;

public class PauseAdOnEnable : MonoBehaviour
{
    private void OnEnable()
    {
        Debug.Log("Show Ad on enable");
        AdNetwork.showAdMob();
        AdNetwork.showAdMobInterstitial();
    }

    private void OnDisable()
    {
        Debug.Log("Hide Ad on disable");
        AdNetwork.hideAdmob();
    }
}
