// Stand-in for the native GCM push plug-in: registering answers at once with an id made from the device id; a
// received push message arrives as a message the player sends to the agent.
using System.Collections.Generic;
using UnityEngine;

public class NativeGCM
{
    static NativeGCM instance;

    public static NativeGCM Instance() { return instance ?? (instance = new NativeGCM()); }

    public void Init(string[] senderIds, bool showNotifications, string serverUrl)
    {
        Debug.Log("[NativeGCM] init: sender " + string.Join(",", senderIds) + ", server " + serverUrl);
    }

    public void RegisterDevice()
    {
        NativeGCMAgent.DeviceRegistered("gcm-" + SystemInfo.deviceUniqueIdentifier);
    }
}

public class NativeGCMAgent : MonoBehaviour
{
    public static event System.Action<string> OnDeviceRegistered, OnFailedToRegisterDevice, OnFailedToUnregisterDevice, OnMessageSentToCloud;
    public static event System.Action OnDeviceUnregistered;
    public static event System.Action<string, string> OnFailedToSendMessageToCloud, OnDeviceRegistrationIdPosted, OnFailedToPostDeviceRegistrationId;
    public static event System.Action<Dictionary<string, string>> OnNotificationReceived;

    internal static void DeviceRegistered(string id) { if (OnDeviceRegistered != null) OnDeviceRegistered(id); }

    public static void RetainGameObject(ref bool instanceFound, GameObject go) { Retain<NativeGCMAgent>(ref instanceFound, go); }

    /// <summary>The first object is kept across scenes with an agent T on it and sets the flag; later ones are destroyed.</summary>
    internal static void Retain<T>(ref bool instanceFound, GameObject go) where T : Component
    {
        if (instanceFound)
        {
            Object.Destroy(go);
            return;
        }
        instanceFound = true;
        Object.DontDestroyOnLoad(go);
        if (go.GetComponent<T>() == null) go.AddComponent<T>();
    }

    /// <summary>A message's fields given as "key=value;key=value".</summary>
    internal static Dictionary<string, string> Fields(string data)
    {
        Dictionary<string, string> fields = new Dictionary<string, string>();
        foreach (string pair in data.Split(';'))
        {
            int i = pair.IndexOf('=');
            if (i > 0) fields[pair.Substring(0, i)] = pair.Substring(i + 1);
        }
        return fields;
    }

    /// <summary>Raises a received push message whose fields are given as "key=value;key=value".</summary>
    public void NotificationReceived(string data)
    {
        Debug.Log("[NativeGCM] received: " + data);
        if (OnNotificationReceived != null) OnNotificationReceived(Fields(data));
    }
}
