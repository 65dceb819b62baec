/// <summary>
/// The game's ad and push settings; the house-ad and push server is this machine.
/// </summary>
public static class vg_interstitial
{
    public static string GAndroidPushNotId = "000000000000";
    public static string houseadslink = "http://localhost/push";
    public static string GBundleId = "com.example.cargotruck";
    public static string unityAdsid = "1000000";
    public static ZallalinSDK.UnityVideoAdPlatForm unityAdPlatForm = ZallalinSDK.UnityVideoAdPlatForm.Monetize;
}
