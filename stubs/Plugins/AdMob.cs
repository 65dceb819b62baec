// Stand-in for the AdMob ads plug-in: prints the banner calls; the agent's events are raised by messages the player sends.
using UnityEngine;

public class AdmobAd
{
    public enum BannerAdType { Banner_320x50, SmartBanner, MediumRectangle_300x250, Leaderboard_728x90 }

    public enum AdLayout { Top_Centered, Top_Left, Top_Right, Middle_Centered, Bottom_Centered, Bottom_Left, Bottom_Right }

    static AdmobAd instance;

    public static AdmobAd Instance() { return instance ?? (instance = new AdmobAd()); }

    public void RepositionBannerAd(AdLayout layout) { Debug.Log("[AdMob] banner moved to " + layout); }
}

public class AdmobAdAgent : MonoBehaviour
{
    public static event System.Action OnReceiveAd;
    public static event System.Action<string> OnFailedToReceiveAd;

    public void ReceiveAd() { if (OnReceiveAd != null) OnReceiveAd(); }

    public void FailedToReceiveAd(string err) { if (OnFailedToReceiveAd != null) OnFailedToReceiveAd(err); }
}
