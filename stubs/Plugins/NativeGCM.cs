// Stand-in for the native GCM push plug-in: registering answers at once with an id made from the device id.
using System.Collections.Generic;
using UnityEngine;

public class NativeGCM
{
    static NativeGCM instance;

    public string[] SenderIds { get; private set; }
    public string ServerUrl { get; private set; }

    public static NativeGCM Instance() { return instance ?? (instance = new NativeGCM()); }

    public void Init(string[] senderIds, bool showNotifications, string serverUrl)
    {
        SenderIds = senderIds;
        ServerUrl = serverUrl;
        Debug.Log("[NativeGCM] init: sender " + string.Join(",", senderIds) + ", server " + serverUrl);
    }

    public void RegisterDevice()
    {
        NativeGCMAgent.DeviceRegistered("gcm-" + SystemInfo.deviceUniqueIdentifier);
    }
}

public static class NativeGCMAgent
{
    public static event System.Action<string> OnDeviceRegistered, OnFailedToRegisterDevice, OnFailedToUnregisterDevice, OnMessageSentToCloud;
    public static event System.Action OnDeviceUnregistered;
    public static event System.Action<string, string> OnFailedToSendMessageToCloud, OnDeviceRegistrationIdPosted, OnFailedToPostDeviceRegistrationId;
    public static event System.Action<Dictionary<string, string>> OnNotificationReceived;

    internal static void DeviceRegistered(string id) { if (OnDeviceRegistered != null) OnDeviceRegistered(id); }

    /// <summary>The first object is kept across scenes and sets the flag; later ones are destroyed.</summary>
    public static void RetainGameObject(ref bool instanceFound, GameObject go)
    {
        if (instanceFound)
        {
            Object.Destroy(go);
            return;
        }
        instanceFound = true;
        Object.DontDestroyOnLoad(go);
    }
}
