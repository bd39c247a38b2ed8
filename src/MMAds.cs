/*
 * Loads the ad networks on wake. Each time the object is enabled, it shows the AdMob banner and a
 * Chartboost interstitial.
 */
using ChartboostSDK;
using UnityEngine;

public class MMAds : MonoBehaviour
{
    private void Awake()
    {
        AdNetwork.loadAdNetwork();
    }

    private void OnEnable()
    {
        AdNetwork.showAdMob();
        Chartboost.showInterstitial(CBLocation.Default);
    }

    private void Update()
    {
    }
}
