/*
 * Hides the AdMob banner on wake and start. On wake it also clears videoAdShown, so SelectionAds
 * or VSAds may show a video again.
 */
using UnityEngine;

public class GPAds : MonoBehaviour
{
    private void Awake()
    {
        AdNetwork.hideAdmob();
        GameConstants.videoAdShown = false;
    }

    private void Start()
    {
        AdNetwork.hideAdmob();
    }

    private void Update()
    {
    }
}
