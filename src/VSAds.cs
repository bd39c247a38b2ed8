/*
 * On enable, plays a Unity video ad only if none has been shown since videoAdShown was cleared and
 * an ad is ready.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class VSAds : MonoBehaviour
{
    private void OnEnable()
    {
        if (!GameConstants.videoAdShown && Advertisement.IsReady())
        {
            Advertisement.Show();
            GameConstants.videoAdShown = true;
        }
    }

    private void Update()
    {
    }
}
