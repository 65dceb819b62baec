using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Opens a store page or a URL when the user taps a native notification.
/// </summary>
public class NativeNotificationListener : MonoBehaviour {

    // Make sure only one instance of this class exist.
    static bool _instanceFound = false;
    /// <summary>
    /// Not read anywhere in this class.
    /// </summary>
    public bool debug = true ;

    void Awake()
    {
        NativeNotificationAgent.RetainGameObject(ref _instanceFound, gameObject);
    }


    void OnEnable()
    {
        NativeNotificationAgent.OnNotificationClicked += OnNotificationClicked;
    }

    void OnDisable()
    {
        NativeNotificationAgent.OnNotificationClicked -= OnNotificationClicked;
    }


    void OnNotificationClicked(Dictionary<string, string> notification)
    {
        // A notification without "action" opens nothing. "actioninfo" must be present for both
        // actions, and any other action is ignored.
        if (!notification.ContainsKey("action")) return;
        if (notification["action"] == "opengame")
        {
            Application.OpenURL("market://details?id=" + notification["actioninfo"]);
        }
        else if (notification["action"] == "openurl")
        {
            Application.OpenURL(notification["actioninfo"]);

        }


    }



}
