/*
 * Sets up push notifications through NativeGCM and logs what NativeGCMAgent reports. Awake retains
 * one listener GameObject and creates the NativeGCM instance. Start initialises it with a sender
 * ID and a server base URL from vg_interstitial, then requests device registration. OnEnable and
 * OnDisable attach and detach the static event handlers. On successful registration, a coroutine
 * sends the registration ID, bundle ID and device identifier to the server; the other handlers
 * only log while _debug is set.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class NativeGCMListener : MonoBehaviour
{
    /// <summary>
    /// Static, so it is shared by every NativeGCMListener. Awake passes it by reference to
    /// NativeGCMAgent.RetainGameObject.
    /// </summary>
    static bool _instanceFound = false;
    /// <summary>
    /// Private and never changed in this class, so the logging branches below always run.
    /// </summary>
    bool _debug= true;

    void Awake()
    {
        NativeGCMAgent.RetainGameObject(ref _instanceFound, gameObject);

        //call NativeGCM Instance() at awake so that it can be called when we start listening
        NativeGCM.Instance();
    }


    /// <summary>
    /// For the same object, Unity calls Start after Awake and OnEnable, so the handlers are already
    /// subscribed when RegisterDevice can raise events.
    /// </summary>
    void Start()
    {
        //Init and register device
        string[] senderIds = new string[] { vg_interstitial.GAndroidPushNotId };
        Debug.Log("startup " + senderIds[0]);
        // Init comes before RegisterDevice. The third argument is the same base URL that
        // savecodenow sends the registration to.
        NativeGCM.Instance().Init(senderIds, true,vg_interstitial.houseadslink);
        NativeGCM.Instance().RegisterDevice();
    }


    /// <summary>
    /// Each += here has a matching -= in OnDisable. Without it, the static events would keep
    /// calling into a disabled or destroyed listener.
    /// </summary>
    void OnEnable()
    {
        NativeGCMAgent.OnDeviceRegistered += OnDeviceRegistered;
        NativeGCMAgent.OnFailedToRegisterDevice += OnFailedToRegisterDevice;
        NativeGCMAgent.OnDeviceUnregistered += OnDeviceUnregistered;
        NativeGCMAgent.OnFailedToUnregisterDevice += OnFailedToUnregisterDevice;

        NativeGCMAgent.OnMessageSentToCloud += OnMessageSentToCloud;
        NativeGCMAgent.OnFailedToSendMessageToCloud += OnFailedToSendMessageToCloud;

        NativeGCMAgent.OnDeviceRegistrationIdPosted += OnDeviceRegistrationIdPosted;
        NativeGCMAgent.OnFailedToPostDeviceRegistrationId += OnFailedToPostDeviceRegistrationId;

        NativeGCMAgent.OnNotificationReceived += OnNotificationReceived;


    }

    void OnDisable()
    {
        NativeGCMAgent.OnDeviceRegistered -= OnDeviceRegistered;
        NativeGCMAgent.OnFailedToRegisterDevice -= OnFailedToRegisterDevice;
        NativeGCMAgent.OnDeviceUnregistered -= OnDeviceUnregistered;
        NativeGCMAgent.OnFailedToUnregisterDevice -= OnFailedToUnregisterDevice;

        NativeGCMAgent.OnMessageSentToCloud -= OnMessageSentToCloud;
        NativeGCMAgent.OnFailedToSendMessageToCloud -= OnFailedToSendMessageToCloud;

        NativeGCMAgent.OnDeviceRegistrationIdPosted -= OnDeviceRegistrationIdPosted;
        NativeGCMAgent.OnFailedToPostDeviceRegistrationId -= OnFailedToPostDeviceRegistrationId;

        NativeGCMAgent.OnNotificationReceived -= OnNotificationReceived;
    }



    void OnDeviceRegistered(string registrationId)
    {
        // The upload runs as a coroutine on this MonoBehaviour, so it stops if the GameObject is
        // deactivated or destroyed before the request finishes.
        StartCoroutine(savecodenow(registrationId));



        if (_debug)
        {
            Debug.Log(GetType().ToString() + "::OnDeviceRegistered fired. registrationId -> " + registrationId);
        }
    }


    IEnumerator savecodenow(string code)
    {
        // The query string carries the registration ID, vg_interstitial.GBundleId and
        // SystemInfo.deviceUniqueIdentifier, each concatenated as it is.
        WWW www = new WWW(vg_interstitial.houseadslink + "/androidpush.php?savedevicecode=" + code + "&bid=" + vg_interstitial.GBundleId + "&deviceid=" + SystemInfo.deviceUniqueIdentifier);
        // The coroutine waits for the request to finish and then ends without reading the
        // response.
        yield return www;
    }

    void OnFailedToRegisterDevice(string err)
    {
        if (_debug)
        {
            Debug.Log(GetType().ToString() + "::OnFailedToRegisterDevice fired. Error -> " + err);
        }
    }

    void OnDeviceUnregistered()
    {
        if (_debug)
        {
            Debug.Log(GetType().ToString() + "::OnDeviceUnregistered fired.");
        }
    }

    void OnFailedToUnregisterDevice(string err)
    {
        if (_debug)
        {
            Debug.Log(GetType().ToString() + "::OnFailedToUnregisterDevice fired. Error -> " + err);
        }
    }

    void OnMessageSentToCloud(string msgId)
    {
        if (_debug)
        {
            Debug.Log(GetType().ToString() + "::OnMessageSentToCloud fired. msgId -> " + msgId);
        }

    }

    void OnFailedToSendMessageToCloud(string msgId, string err)
    {
        if (_debug)
        {
            Debug.Log(GetType().ToString() + "::OnFailedToSendMessageToCloud fired. msgId -> " + msgId + ", Error -> " + err);
        }

    }

    void OnDeviceRegistrationIdPosted(string registrationId, string response)
    {
        if (_debug)
        {
            Debug.Log(GetType().ToString() + "::OnDeviceRegistrationIdPosted fired. registrationId -> " + registrationId + ", response -> " + response);
        }
    }

    void OnFailedToPostDeviceRegistrationId(string registrationId, string err)
    {
        if (_debug)
        {
            Debug.Log(GetType().ToString() + "::OnFailedToPostDeviceRegistrationId fired. registrationId -> " + registrationId + ", Error -> " + err);
        }
    }

    /// <summary>
    /// Logs the field count, then one line for each key whose value is not null.
    /// </summary>
    void OnNotificationReceived(Dictionary<string, string> notification)
    {
        if (_debug)
        {
            Debug.Log(GetType().ToString() + "::OnNotificationReceived fired. notification.fields -> " + notification.Count);
            List<string> keyList = new List<string>(notification.Keys);
            for (int i = 0; i < keyList.Count; i++)
            {
                string k = keyList[i];
                if (k != null)
                {
                    string v = notification[k];
                    if (v != null)
                    {
                        Debug.Log("notification[\"" + k + "\"] -> " + v);
                    }
                }
            }
        }

    }


}
