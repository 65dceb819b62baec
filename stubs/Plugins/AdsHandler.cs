// Stand-in for the interstitial ads handler: prints the interstitial it would show.
using UnityEngine;

public class AdsHandler
{
    static AdsHandler instance;

    public static AdsHandler Instance { get { return instance ?? (instance = new AdsHandler()); } }

    public static int Priority_Ad = 1;

    public void change_priority(int num) { Priority_Ad = num; }

    public void LoadAd() { Debug.Log("[AdsHandler] interstitial shown, priority " + Priority_Ad + " (1 AdMob, 2 Unity Ads, 3 own ad)"); }
}
