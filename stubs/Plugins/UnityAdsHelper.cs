// Stand-in for the Unity Ads helper script: an ad is ready once Advertisement is initialised and finishes at once.
using UnityEngine;
using UnityEngine.Advertisements;

public static class UnityAdsHelper
{
    public static bool IsReady(string zoneId) { return Advertisement.isInitialized; }

    public static void ShowAd(string zoneId, System.Action onFinished)
    {
        Debug.Log("[UnityAds] showed the ad of zone " + zoneId + " to the end");
        if (onFinished != null) onFinished();
    }
}
