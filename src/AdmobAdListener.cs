/*
 * A MonoBehaviour with methods named like banner and interstitial ad callbacks. Only
 * OnDismissScreen has a body, and it writes the component's type name to the log when it fires.
 */
using UnityEngine;

public class AdmobAdListener : MonoBehaviour 
{

    static bool _instanceFound = false;
    public bool debug = true ;

    void Awake()
    {

    }

    void OnEnable()
    {
    }

    void OnDisable()
    {
    }

    void OnReceiveAd()
    {

    }

    void OnFailedToReceiveAd(string err)
    {

    }

    void OnPresentScreen()
    {

    }

    void OnDismissScreen()
    {
        // GetType() returns the runtime type, so a subclass would log its own name here.
        Debug.Log(GetType().ToString() + " - OnDismissScreen() Fired.");
    }

    void OnLeaveApplication()
    {

    }

    void OnReceiveAdInterstitial()
    {

    }

    void OnFailedToReceiveAdInterstitial(string err)
    {

    }

    void OnPresentScreenInterstitial()
    {

    }

    void OnDismissScreenInterstitial()
    {

    }

    void OnLeaveApplicationInterstitial()
    {

    }

    void OnAdShown()
    {

    }

    void OnAdHidden()
    {

    }
}
