/*
 * On enable, plays one Unity video ad if none has been shown since videoAdShown was last cleared
 * and an ad is ready. It then shows the AdMob banner in either case.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class SelectionAds : MonoBehaviour
{
    private void OnEnable()
    {
        Debug.Log("Unity Ads");
        if (!GameConstants.videoAdShown && Advertisement.IsReady())
        {
            Advertisement.Show();
            GameConstants.videoAdShown = true;
        }
        AdNetwork.showAdMob();
    }

    private void Update()
    {
    }
}
