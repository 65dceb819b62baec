// Stand-in for the native local-notification plug-in's agent: a clicked notification arrives as a message the player sends.
using System.Collections.Generic;
using UnityEngine;

public class NativeNotificationAgent : MonoBehaviour
{
    public static event System.Action<Dictionary<string, string>> OnNotificationClicked;

    /// <summary>Keeps the first object across scenes with an agent on it; later ones are destroyed.</summary>
    public static void RetainGameObject(ref bool instanceFound, GameObject go)
    {
        bool keep = !instanceFound;
        NativeGCMAgent.RetainGameObject(ref instanceFound, go);
        if (keep && go.GetComponent<NativeNotificationAgent>() == null) go.AddComponent<NativeNotificationAgent>();
    }

    /// <summary>Raises a clicked notification whose fields are given as "key=value;key=value".</summary>
    public void NotificationClicked(string data)
    {
        Dictionary<string, string> fields = new Dictionary<string, string>();
        foreach (string pair in data.Split(';'))
        {
            int i = pair.IndexOf('=');
            if (i > 0) fields[pair.Substring(0, i)] = pair.Substring(i + 1);
        }
        Debug.Log("[Notification] clicked: " + data);
        if (OnNotificationClicked != null) OnNotificationClicked(fields);
    }
}
