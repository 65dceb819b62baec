/*
 * A ZallalinComponent that shows each frame whether the default and reward video ads report ready.
 * A click asks the SDK to play a reward video and passes this component along. The
 * OnUnityVideoAdCompleted override appends a completion line to the test text and logs it.
 */
using UnityEngine;
using UnityEngine.UI;

public class WatchUnityVideoAdItem : ZallalinComponent
{
    public Text testInfoText;
    public Text defaultVideoReadyInfo;
    public Text rewardVideoReadyInfo;

    /// <summary>
    /// Both readiness flags are polled every frame. Each Text field is optional and skipped when
    /// unassigned.
    /// </summary>
    private void Update()
    {
        if (defaultVideoReadyInfo != null)
        {
            defaultVideoReadyInfo.text = "IsDefaultUnityVideoAdReady : " + ZallalinSDK.Instance().IsDefaultUnityVideoAdReady();
        }

        if (rewardVideoReadyInfo != null)
        {
            rewardVideoReadyInfo.text = "IsRewardUnityVideoAdReady : " + ZallalinSDK.Instance().IsRewardUnityVideoAdReady();
        }



    }

    public void OnClickWatchVideo()
    {
        string tempInfo = this.gameObject.name + "-> OnClickWatchVideo";
        if (testInfoText != null)
        {
            testInfoText.text += "\n" + tempInfo;
        }

        ZallalinSDK.Instance().WatchRewardUnityVideoAd(this);
    }

    public override void OnUnityVideoAdCompleted()
    {
        string tempInfo = this.gameObject.name + "-> OnUnityVideoAdCompleted";
        if (testInfoText != null)
        {
            testInfoText.text += "\n" + tempInfo;
        }

        Debug.Log (tempInfo);
    }
}
