/*
 * Shows the player's money from user data, refreshed every 0.5s starting after 0.01s. OnShop posts
 * a native Android call to the UI thread rather than loading a shop scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class Coins : MonoBehaviour 
{
	public Text text;
	public Image image;
	public Image hasImage;
	public Animator showAnimator;

	AudioSource getCoinsAudio;

    public int coins;

    public Text money;
	// Use this for initialization
	void Start ()
	{
		Debug.Log("CoinsCoinsCoins Start");
        InvokeRepeating("FreashCoins", 0.01f, 0.5f);
	
	}

    void FreashCoins()
    {
        text.text = "" +Main.Sington().GetUserData().money;
    }

	public void OnShop()
	{
		Debug.Log("ChangeScene.StartChange(Shop, 2f);");
		AndroidJavaObject currentActivity = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
		currentActivity.Call("runOnUiThread", new AndroidJavaRunnable(()=>{
			AndroidJavaObject MyUtils = new AndroidJavaObject("com.renrovan.cjrxfcapk.nearme.gamecenter.MyUtils");
			MyUtils.CallStatic("adkaiguankongzhi",7);
		}));

	}		
}
