// Stand-in for Unity Ads' UnityEngine.Advertisements.Advertisement: an ad service, initialised in process.
namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static bool isInitialized;

        public static void Initialize(string gameId, bool testMode = false)
        {
            if (string.IsNullOrEmpty(gameId)) { Debug.LogError("Advertisement.Initialize: no game id"); return; }
            Debug.Log("Advertisement.Initialize(" + gameId + ", testMode: " + testMode + ")");
            isInitialized = true;
        }
    }
}
