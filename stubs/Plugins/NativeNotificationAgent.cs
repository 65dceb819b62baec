// Stand-in for the native local-notification plug-in's agent: a clicked notification arrives as a message the player sends.
using System.Collections.Generic;
using UnityEngine;

public class NativeNotificationAgent : MonoBehaviour
{
    public static event System.Action<Dictionary<string, string>> OnNotificationClicked;

    /// <summary>Keeps the first object across scenes with an agent on it; later ones are destroyed.</summary>
    public static void RetainGameObject(ref bool instanceFound, GameObject go)
    {
        NativeGCMAgent.Retain<NativeNotificationAgent>(ref instanceFound, go);
    }

    /// <summary>Raises a clicked notification whose fields are given as "key=value;key=value".</summary>
    public void NotificationClicked(string data)
    {
        Debug.Log("[Notification] clicked: " + data);
        if (OnNotificationClicked != null) OnNotificationClicked(NativeGCMAgent.Fields(data));
    }
}
