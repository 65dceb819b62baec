using DG.Tweening;
using UnityEngine;

public static class FadeEffect
{
    /// <summary>
    /// Fades the screen and sends method to target once faded.
    /// </summary>
    public static void DoFade(float seconds, GameObject target, string method)
    {
        Debug.Log("FadeEffect fade " + seconds + "s");
        DOVirtual.DelayedCall(seconds, () => target.SendMessage(method));
    }
}
