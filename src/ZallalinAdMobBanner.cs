using UnityEngine;
using System.Collections;
#if UNITY_5_3 || UNITY_5_3_OR_NEWER
using UnityEngine.SceneManagement;
#endif

public class ZallalinAdMobBanner : ZallalinComponent {

	private static bool hasInitAdmob = false;

	private IEnumerator Start () {
		float wait = 0f;
		if (!hasInitAdmob) {
			wait = 2f;
		}	
		yield return new WaitForSeconds(wait);
		LoadBannerAd ();
		yield return null;
	}

	private static AdmobAd.BannerAdType preSizeType;
	private static AdmobAd.AdLayout preLayoutType;
	private static bool bannerAdReadyFlag;
	public AdmobAd.BannerAdType bannerType;
	public AdmobAd.AdLayout adLayoutPosition;
	private bool isbanneron = false;

	public void LoadBannerAd(){
		if (!hasInitAdmob || preSizeType != bannerType || !bannerAdReadyFlag)
        {
            preSizeType = bannerType;
            preLayoutType = adLayoutPosition;
            hasInitAdmob = true;
            bannerAdReadyFlag = false;
            ZallalinSDK.Instance().LoadBannerAd(bannerType, adLayoutPosition, moreGamesHasShowFlag);

        }
		else
		{
			preLayoutType = adLayoutPosition;
			ZallalinSDK.Instance().RepositionBannerAd(adLayoutPosition);
			if(!moreGamesHasShowFlag)
				ZallalinSDK.Instance().ShowBannerAd();
        }
		
		isbanneron = true;
	}

	public static bool IsAdmobBannerReady(){
		return IsAdmobBannerReady (preSizeType);
	}

	public static bool IsAdmobBannerReady(AdmobAd.BannerAdType targetType){
		return preSizeType == targetType && bannerAdReadyFlag;
	}

	public void CloseBanner(){
        if (Application.isPlaying && !quitFlag)
        {
            isbanneron = false;
            if (bannerAdReadyFlag)
            {
                ZallalinSDK.Instance().HideBannerAd();
            }
            else
            {
                ZallalinSDK.Instance().DestroyBannerAd();
                ZallalinSDK.Instance().LoadBannerAd(bannerType, adLayoutPosition, true);
            }
        }
	}

    private bool quitFlag;

    public bool moreGamesHasShowFlag = false;

	void OnEnable(){
		AdmobAdAgent.OnReceiveAd += OnReceiveAd;
		AdmobAdAgent.OnFailedToReceiveAd += OnFailedToReceiveAd; 
		ZenmerexGames.Common.Singleton<MoreGamesManager>.GetInstance ().ShowEventHandler.AddListener (OnMoreGamesShow);
		ZenmerexGames.Common.Singleton<MoreGamesManager>.GetInstance ().CloseEventHandler.AddListener (OnMoreGamesHide);
	}

	void OnDisable(){
		Debug.Log (gameObject.name + "--> On Disable Quit Flag : " + quitFlag);
		AdmobAdAgent.OnReceiveAd -= OnReceiveAd;
		AdmobAdAgent.OnFailedToReceiveAd -= OnFailedToReceiveAd; 
		if (Application.isPlaying && !quitFlag) {
			ZenmerexGames.Common.Singleton<MoreGamesManager>.GetInstance ().ShowEventHandler.RemoveListener (OnMoreGamesShow);
			ZenmerexGames.Common.Singleton<MoreGamesManager>.GetInstance ().CloseEventHandler.RemoveListener (OnMoreGamesHide);
		}
		if (isbanneron) {
			CloseBanner ();
		}
	}

	private void OnReceiveAd() {
		Debug.Log(GetType().ToString() + " - OnReceiveAd() Fired.  -- " + Time.time);
		bannerAdReadyFlag = true;
	}
	
	private void OnFailedToReceiveAd(string err) {
		bannerAdReadyFlag = false;
		Debug.Log(GetType().ToString() + " - OnFailedToReceiveAd() Fired. Error: " + err + " -- " + Time.time);
	}

	private void OnMoreGamesShow(){
		moreGamesHasShowFlag = true;
		CloseBanner ();
	}
	
	private void OnMoreGamesHide(){
		moreGamesHasShowFlag = false;
		if (bannerAdReadyFlag) {
			LoadBannerAd();
		}
	}

	public void OnApplicationQuit(){
		quitFlag = true;
		Debug.Log (gameObject.name + "--> OnApplicationQuit : " + quitFlag);
	}

	void Update () {
		
	}

	public override void FreashData(){
        if (ZallalinSDK.Instance().isAdmobBannerOpen)
        {
            if (!isbanneron)
            {
                LoadBannerAd();
            }
        }
        else
        {
            CloseBanner();
        }
	}

}
