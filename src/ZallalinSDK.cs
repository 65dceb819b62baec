/*
 * Persistent singleton that fronts ads and purchases. Awake keeps the first instance, loads the ad
 * switches from PlayerPrefs, hooks Unibiller purchase and restore events, and spawns the Unibill
 * prefab when billing is not initialised. Before a purchase or rewarded video, callers hand over a
 * ZallalinComponent; the completion handler then calls that component's hook only if it is still
 * found. The toggle methods persist the switches, and FreashZallalinComponents makes every
 * component re-read them.
 */
using UnityEngine;

public class ZallalinSDK : MonoBehaviour {

	public enum UnityVideoAdPlatForm{
		Monetize,
		Advertise
	}

    /// <summary>
    /// Set by Awake or lazily by Instance(); a second SDK object is destroyed on Awake.
    /// </summary>
    private static ZallalinSDK instance = null;

    /// <summary>
    /// Holds the component that most recently started a purchase or rewarded video; a newer call
    /// replaces it, so only the latest caller is notified.
    /// </summary>
    private ZallalinComponent messTarget = null;
    private string messInfo;

    public bool isAdmobBannerOpen = true;
    public bool isAdmobInterstitialOpen = true;
    public bool isHouseadOpen = true;

    private string InterstitialAdID = "ca-app-pub-0000000000000000/0000000000"; 

    private string info = string.Empty;//for debug

    static private bool _instanceFound = false;

    private bool isloadInterstitialSucceed = false;

    /// <summary>
    /// Counts consecutive taps in the bottom-left corner; showDebug enables the OnGUI overlay.
    /// </summary>
    private int showDebugTime = 0;
    private bool showDebug = false;

    private bool _canRestore;

    void Awake()
    {
		// Returns before DontDestroyOnLoad and the Init calls, so setup runs once, on the first
		// instance.
		if(instance!=null){
			DestroyImmediate(gameObject);
			return;
		}else{
			instance = this;
		}
        DontDestroyOnLoad(gameObject);
        InitAd();
        InitGoogleAnalytics();
        InitBill();
        CheckRequireItems();
    }

    private void InitAd()
    {
        
        // The default of 1 leaves a switch on unless 0 has been stored by a Close method.
        if (PlayerPrefs.GetInt("IsZallalinSDKBannerOpen", 1) == 0)
            isAdmobBannerOpen = false;
        if (PlayerPrefs.GetInt("IsZallalinSDKInterstitialOpen", 1) == 0)
            isAdmobInterstitialOpen = false;
        if (PlayerPrefs.GetInt("IsZallalinSDKHouseAdOpen", 1) == 0)
            isHouseadOpen = false;
    }

    void Start()
    {
		
    }
		
	void Update () {
		
		// Mouse position is in screen pixels from the bottom-left, so only taps under 100 on both
		// axes count; any other tap resets the counter, and the 31st in a row turns the overlay
		// on.
		if(Input.GetMouseButtonDown(0)){
			Vector3 p = Input.mousePosition;
			if(p.x<100){
				if(Input.mousePosition.y<100){
					showDebugTime ++;
					if(showDebugTime >30){
						showDebug = true;
					}
				}else showDebugTime = 0;
			}else showDebugTime = 0;
		}
		
	}

    private void OnFocusChanged(bool focus)
    {

    }

    private void InitGoogleAnalytics()
    {
    }

    private void InitBill()
    {
        Unibiller.onPurchaseComplete += OnBuy;
        Unibiller.onTransactionsRestored += onTransactionsRestoredEvent;
        InitCanRestoreFlag();
    }

	/// <summary>
	/// OnBuy later notifies this target through BuySucceeded.
	/// </summary>
	public void BillItem(ZallalinComponent target, string id)
	{
		messTarget = target;
		Unibiller.initiatePurchase(id);
	}

    /// <summary>
    /// Returns true only when the stored restore flag is set and the item is a non-consumable
    /// bought at least once; only then is restoreAction called with the id.
    /// </summary>
    public bool CheckRestoreItem(string id, System.Action<string> restoreAction = null)
    {
        bool ret = false;
        if (_canRestore == true)
        {
            PurchasableItem item = Unibiller.GetPurchasableItemById(id);
            if (item != null && item.PurchaseType == PurchaseType.NonConsumable)
            {
                if(Unibiller.GetPurchaseCount(item) > 0){
			        ret = true;
                }
            }

        }
        if (ret && restoreAction != null)
        {
            restoreAction(id);
        }
        return ret;
    }

    public void OnBuy()
    {
		// Notifies messTarget only if FindObjectsOfType still returns it, so a destroyed target
		// gets no call.
		foreach(ZallalinComponent t in GameObject.FindObjectsOfType<ZallalinComponent>())
		{
			if(t ==messTarget)
			{
				messTarget.BuySucceeded();
			}
		}
    }

    /// <summary>
    /// Restore unibill
    /// </summary>
    public bool canRestoreFlag { 
        get { return _canRestore; } 
        // Writes to PlayerPrefs only when the value changes.
        private set {
            if (_canRestore != value)
            {
                _canRestore = value;
                PlayerPrefs.SetInt("CanRestorePurchaseItem", _canRestore ? 1 : 0);
            }
        } 
    }

    public void InitCanRestoreFlag()
    {
        // Any stored value other than 1, including none, reads as false.
        _canRestore = PlayerPrefs.GetInt("CanRestorePurchaseItem", 0) == 1 ? true : false;
    }


    public void RestoreTransactions()
    {
        Unibiller.restoreTransactions();
    }

    public void onTransactionsRestoredEvent(bool result)
    {
        // Success sets and persists the restore flag and shows a tip; failure only logs and leaves
        // the flag as it was.
        if (result == true)
        {
            canRestoreFlag = result;
            MessageBox.ShowTip("Restore Purchase success!", "OK", null);
            Debug.Log("Can Be Restore items");
        }
        else
        {
            Debug.Log("Restore Transactions Fail");
        }
    }

    #region Unity Video Ad

    //IsReady
    public bool IsDefaultUnityVideoAdReady(){
		// Makes sure the handler object exists before asking whether the zone is ready.
		InitUnityVideoAd ();

        return UnityAdsHelper.IsReady(defaultUnityVideoZoneId());
    }

    public static string defaultUnityVideoZoneId()
    {
        // Zone names depend on the platform chosen in vg_interstitial: Advertise uses defaultZone,
        // anything else uses video.
        return vg_interstitial.unityAdPlatForm == UnityVideoAdPlatForm.Advertise? "defaultZone" : "video";
    }

    public static string rewardUnityVideoZoneId()
    {
        return vg_interstitial.unityAdPlatForm == UnityVideoAdPlatForm.Advertise? "rewardedVideoZone" : "rewardedVideo";
    }



	public bool IsRewardUnityVideoAdReady(){
		InitUnityVideoAd ();
		return UnityAdsHelper.IsReady(rewardUnityVideoZoneId());
	}
	
	public void WatchRewardUnityVideoAd(ZallalinComponent target){
		messTarget = target;
		InitUnityVideoAd ();
		// WatchRewardUnityVideoAdComplete runs as the callback and notifies messTarget.
		VideoAdHandler.instance.ShowAdvertisement (WatchRewardUnityVideoAdComplete);
	}
	
	private void InitUnityVideoAd(){
		// Creates the handler once, keeps it across scene loads and parents it under the SDK; a
		// failure is only logged.
		if (VideoAdHandler.instance == null) {
			try{
				VideoAdHandler.instance = new GameObject("VideoAdHandler").AddComponent<VideoAdHandler>();
				DontDestroyOnLoad(VideoAdHandler.instance.gameObject);
				VideoAdHandler.instance.transform.parent = this.transform;
			}catch{
				Debug.Log("InitUnityVideoAd : Error");
			}
		}
	}

    public void WatchRewardUnityVideoAdComplete()
	{
		foreach(ZallalinComponent t in GameObject.FindObjectsOfType<ZallalinComponent>())
		{
			if(t ==messTarget)
			{
				messTarget.OnUnityVideoAdCompleted();
			}
		}
	}

    #endregion

    public void CheckRequireItems()
    {
		// Loads the Unibill prefab from Resources only when billing is not initialised and no
		// UnibillDemo is in the scene.
		if(!Unibiller.Initialised){
			if(GameObject.FindObjectOfType<UnibillDemo>() == null){
				Instantiate(Resources.Load("Unibill"));
			}
		}
    }
		
	public void change_priority(int num){
		try{
			// A missing AdsHandler logs an error; any exception from the change is caught and
			// logged.
			if(AdsHandler.Instance ==null)Debug.LogError("Ads Handler is Null!");
			else{
				AdsHandler.Instance.change_priority(num);
				Debug.Log("change_priority to :" + num);
			}
		}catch{
			Debug.Log("change_priority Exception" + Time.time);
		}
	}
	
	
	public void ShowInterstisialAdmob(string id){
		Debug.Log("ShowInterstisialAdmob : " + isAdmobInterstitialOpen + " , Priority_Ad( 1 Admob , 2 UnityAds , 3 Own Ad): " + AdsHandler.Priority_Ad + " --> Time : " + Time.time);
		
		// With interstitials switched off nothing happens; otherwise AdsHandler.LoadAd is called
		// and exceptions are logged.
		if (isAdmobInterstitialOpen) {
			try{
				if(AdsHandler.Instance != null){
					AdsHandler.Instance.LoadAd();
				}
			}catch{
				Debug.Log("Show Interstisial Error");
			}
		}
	}

	public void LoadBannerAd(AdmobAd.BannerAdType adType, AdmobAd.AdLayout layout,bool hide = false){
		Debug.Log("Load Banner 1111Error");
	}

    public void ShowBannerAd()
    {
        Debug.Log("Show Banner Error");
    }

    public void RepositionBannerAd(AdmobAd.AdLayout layout){

		Debug.Log ("RepositionBannerAd : "+ isAdmobBannerOpen +"--> Time :" + Time.time);

		// Forwards to AdmobAd only while the banner switch is on; errors are caught and logged.
		if(isAdmobBannerOpen){
			try{
				AdmobAd.Instance().RepositionBannerAd(layout);
			}catch{
				Debug.Log("RepositionBannerAd Error");
			}
		}

    }
		
	public void HideBannerAd(){		
        Debug.Log("HideBannerAd : --> Time :" + Time.time);
			Debug.Log("Hide Banner Error");
	}
	
	public void DestroyBannerAd(){
        Debug.Log("DestroyBannerAd : --> Time :" + Time.time);
		Debug.Log("Destroy Banner Error");
	}

	private void OnReceiveAdInterstitial()
	{
	}
	
	private void OnFailedToReceiveAdInterstitial(string err)
	{
	}
	
	private void OnDismissScreenInterstitial()
	{
	}

	void OnGUI()
	{
		// The overlay draws at the top-left in GUI coordinates, showing info and the interstitial
		// load flag.
		if(showDebug)
		GUI.TextArea(new Rect(10, 10, 200, 200), info + "-isload" + isloadInterstitialSucceed.ToString());
	}
	//banner part
	public void CloseAdMobeBannerAllTheTime(){
		// Uses the same key InitAd reads, so the choice survives restarts;
		// FreashZallalinComponents makes live components react.
		PlayerPrefs.SetInt("IsZallalinSDKBannerOpen",0);
		isAdmobBannerOpen = false;
	}
	public void OpenAdMobeBannerAllTheTime(){
        PlayerPrefs.SetInt("IsZallalinSDKBannerOpen", 1);
        isAdmobBannerOpen = true;
	}


    //Intisial part 
    public void CloseAdMobeInterstitialAllTheTime()
    {
        PlayerPrefs.SetInt("IsZallalinSDKInterstitialOpen", 0);
        isAdmobInterstitialOpen = false;
    }
    public void OpenAdMobeInterstitialAllTheTime()
    {
        PlayerPrefs.SetInt("IsZallalinSDKInterstitialOpen", 1);
        isAdmobInterstitialOpen = true;
    }



    //house ad control part

    public void CloseHouseAdAllTheTime()
    {
        PlayerPrefs.SetInt("IsZallalinSDKHouseAdOpen", 0);
        isHouseadOpen = false;
    }
    public void OpenHouseAdAllTheTime()
    {
        PlayerPrefs.SetInt("IsZallalinSDKHouseAdOpen", 1);
        isHouseadOpen = true;
    }
	/// <summary>
	/// Each component applies the switches in FreashData; for example, houseadnew rescales and the
	/// banner loads or closes.
	/// </summary>
	public void FreashZallalinComponents(){
		ZallalinComponent[] components = GameObject.FindObjectsOfType<ZallalinComponent> ();
		foreach (ZallalinComponent component in components) {
			component.FreashData();
		}
	}

    /// <summary>
    /// Adding the component runs Awake at once, so the new object is fully set up and persistent
    /// before it is named and returned.
    /// </summary>
    public static ZallalinSDK Instance()
    {
        if (instance == null)
        {
            GameObject go = new GameObject();
            go.AddComponent<ZallalinSDK>();
            instance = go.GetComponent<ZallalinSDK>();
            instance.name = "ZallalinSDK";
            return instance;
        }
        return instance;
    }
}
