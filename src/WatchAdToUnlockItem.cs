using UnityEngine;

/// <summary>
/// Offers an item for its price or for a rewarded video; the SDK calls this component back when
/// the video completes.
/// </summary>
public class WatchAdToUnlockItem : ZallalinComponent
{
    GameObject target;
    string watchMethod;

    public static void AddInfo(GameObject target, string info, string money, string buyMethod, string watchMethod)
    {
        MessageBox.ShowOptions(info,
            money, () => target.SendMessage(buyMethod),
            "Watch Video", () => Watch(target, watchMethod),
            () => { });
    }

    static void Watch(GameObject target, string watchMethod)
    {
        WatchAdToUnlockItem watcher = FindObjectOfType<WatchAdToUnlockItem>();
        if (watcher == null)
        {
            watcher = new GameObject("WatchAdToUnlockItem").AddComponent<WatchAdToUnlockItem>();
        }
        watcher.target = target;
        watcher.watchMethod = watchMethod;
        ZallalinSDK.Instance().WatchRewardUnityVideoAd(watcher);
    }

    public override void OnUnityVideoAdCompleted()
    {
        Debug.Log("WatchAdToUnlockItem video completed");
        target.SendMessage(watchMethod);
    }
}
