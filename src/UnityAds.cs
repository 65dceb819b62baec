/*
 * Three MonoBehaviours with separate jobs. DayItem shows one day's coin slot, and one second after
 * ShowAnimate it adds its coins to the user data and plays a sound. ShowAdOnLoad holds an ad zone
 * id and timeout settings. VideoAdHandler sets up Unity Ads once and runs a stored callback when a
 * rewarded video completes.
 */
using System;
using UnityEngine;
using UnityEngine.Advertisements;
using System.Collections;

public class DayItem : MonoBehaviour
{
    public UnityEngine.UI.Text day;
    public UnityEngine.UI.Image image;
    public UnityEngine.UI.Text money;
    public UnityEngine.UI.Image hasImage;
    public UnityEngine.UI.Image todayImageFlag;
    public int coins;
    public bool hideMoney;
    public Animator showAnimator;

    public AudioClip sound;
    private AudioSource getCoinsAudio;

    private void Awake()
    {
        Debug.Log("DayItemDayItem Awake");

        getCoinsAudio = gameObject.AddComponent<AudioSource>();
        getCoinsAudio.clip = this.sound;
        getCoinsAudio.loop = false;
        getCoinsAudio.playOnAwake = false;

        showAnimator = GetComponent<Animator>();

        // The label uses the coins value at Awake time, hideMoney blanks it, and the today flag
        // stays hidden until ShowAnimate.
        money.text = "+" + coins;
        if (this.hideMoney)
            money.text = string.Empty;
        if (this.todayImageFlag != null)
            todayImageFlag.enabled = false;
    }

    public void ShowAnimate()
    {
        Debug.Log("DayItemDayItem ShowAnimate");

        if (this.todayImageFlag != null)
            todayImageFlag.enabled = true;
        day.text = "TODAY";
        day.color = new Color(1f, 1f, 1f);

        // Invoke finds the method by its name string, so renaming PlayGetCoins silently stops the
        // credit.
        Invoke("PlayGetCoins", 1f);
    }

    private void PlayGetCoins()
    {
        Debug.Log("DayItemDayItem PlayGetCoins");

        var data = Main.Sington().GetUserData();
        // With checked, an overflowing total throws OverflowException and the lines after it do
        // not run.
        data.money = checked(data.money + this.coins);

        money.text = "+" + coins;
        if (image != null)
            image.enabled = false;
        hasImage.enabled = true;

        // The trigger name must match a parameter in this object's Animator controller.
        showAnimator.SetTrigger("GetCoins");
        PlaySound();
    }

    /// <summary>
    /// Shows the claimed state only, without adding coins or playing sound.
    /// </summary>
    public void SetToHasGet()
    {
        Debug.Log("DayItemDayItem SetToHasGet");

        money.text = string.Empty;
        if (image != null)
            image.enabled = false;
        hasImage.enabled = true;
    }

    public void SetToNoGet()
    {

    }

    public void PlaySound()
    {
        getCoinsAudio.Play();
    }
}


public class ShowAdOnLoad : MonoBehaviour {
    public string zoneID;
	float _startTime;
	public bool useTimeout = true;
	public float timeoutDuration = 15.0f;
    public float yieldTime = 0.5f;

    public void init_unity_ads () {
        Debug.Log ("showadStart init_unity_ads");
    }

    private IEnumerator Start_Ads () {
        Debug.Log ("showadStart Start_Ads");
        yield break;
    }
}

public class VideoAdHandler : MonoBehaviour
{
    public static VideoAdHandler instance;
    private Action callBack;

    void OnEnable()
    {
        // The most recently enabled handler becomes the static instance.
        instance = this;
    }

    // Use this for initialization
    void Start()
    {
        try
        {
            // Initializes only if not yet initialized and an id is set; any exception is logged
            // and not rethrown.
            if (!Advertisement.isInitialized && !string.IsNullOrEmpty(vg_interstitial.unityAdsid))
            {
                Advertisement.Initialize(vg_interstitial.unityAdsid, false);
            }
            Debug.Log("Advertisement has been Initialize with (" + vg_interstitial.unityAdsid + "," + vg_interstitial.unityAdPlatForm + ") " + Time.time);
        }
        catch
        {
            Debug.LogError( "Advertisement Initialize Error");
        }
    }

    public void ShowAdvertisement(Action cb)
    {
        // A later call replaces a callback that has not run yet.
        callBack = cb;
        UnityAdsHelper.ShowAd(ZallalinSDK.rewardUnityVideoZoneId(), OnVideoCompleted);
        // Needs a ShowAdOnLoad in the scene; FindObjectOfType returns null otherwise.
        FindObjectOfType<ShowAdOnLoad>().zoneID = ZallalinSDK.defaultUnityVideoZoneId();
    }

    void OnVideoCompleted()
    {
        callBack.Invoke();
    }
}
