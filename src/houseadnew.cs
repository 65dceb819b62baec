/*
 * Shows a house ad on a UI Image. Awake renames the object, starts loading the ad, makes the Image
 * transparent, and hides the object with zero scale when the house-ad switch is off, the random
 * roll exceeds showChangce, or the stored show counter has not reached its threshold. loadbanner
 * reads a click link and an image link from the server reply and displays the image; a click
 * resolves the link and opens the result.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class houseadnew : ZallalinComponent {

	private string banneridIos = "UA-00000000-0";
	private string bannerid = "UA-00000000-1";
	private Texture2D bannerimg = null;
	private string bannerurl="";
  
	[Header("按次数率出现:")]
    public int[] showCount;
    [Header("按概率出现:")]
    public float showChangce = 1f;
    [Header("数据保存的key:")]
    public string saveKey = "Ad";

	void Awake ()
	{
		name = "housead";
		StartCoroutine (loadbanner ());
		// Stays invisible until loadbanner has an image and restores full alpha.
		GetComponent<Image> ().color = new Color (1f, 1f, 1f, 0f);
		if(!ZallalinSDK.Instance().isHouseadOpen)
			transform.localScale = Vector3.zero;

				//随机出现的概率判断
        if(Random.Range(0f,1f) <= showChangce){}
            else{
                transform.localScale = Vector3.zero;
                return;
            }
            //次数出现的概率判断
		    if(showCount.Length>0){
			    // Keys are prefixed with bannerid, so this counter stays separate from
			    // ZallalinItemShowCtrl's even when both use the same saveKey; the showCount
			    // counting is the same.
			    int time = PlayerPrefs.GetInt(bannerid+saveKey+"Timse",0);
			    int index = PlayerPrefs.GetInt(bannerid+saveKey+"Index",0);
		
			    if(time >= showCount[index]){
				    PlayerPrefs.SetInt(bannerid+saveKey+"Timse",0);
				    if(showCount.Length > (index +1)){		
				    PlayerPrefs.SetInt(bannerid+saveKey+"Index",index + 1);
				    }
			    }else{
				    time = time +1;
				    PlayerPrefs.SetInt(bannerid+saveKey+"Timse",time);
				    transform.localScale = Vector3.zero;
				    return;
			    }
		    }

	}

	public void OnClick(){
		StartCoroutine (makeclick ());
	}


	private IEnumerator loadbanner ()
	{
		string serverip = "mads.example";
		print (" load"+"http://"+serverip+"/md.request.php?s="+bannerid+"&o=823152daa9ed71f2&rt=android_app&u=Mozilla&o2=null&t=0&connection_type=null&listads=&c.mraid=1&sdk=banner&u_wv=MozillaAndroid");
		WWW www = new WWW ("http://"+serverip+"/md.request.php?s="+bannerid+"&o=823152daa9ed71f2&rt=android_app&u=Mozilla&o2=null&t=0&connection_type=null&listads=&c.mraid=1&sdk=banner&u_wv=MozillaAndroid");
		yield return www;

		// The reply is split on "-vg-": part 1 is the click link and part 2 the image link; an
		// error or fewer than three parts ends the load.
		string[] parts = www.text.Split (new string[]{ "-vg-" }, System.StringSplitOptions.None);
		if (www.error != null || parts.Length < 3) yield break;
		bannerurl = parts [1];
		
		www = new WWW (parts [2]);
		bannerimg = new Texture2D (300, 250, TextureFormat.RGB24, false);
		yield return www;
		
		www.LoadImageIntoTexture (bannerimg);
		GetComponent<Image> ().color = new Color (1f, 1f, 1f, 1f);
		// The sprite takes a fixed 300 by 250 rect from the downloaded texture.
		Sprite spr = Sprite.Create(www.texture, new Rect(0, 0, 300, 250), new Vector2(0.5f,0.5f));
	    GetComponent<Image>().sprite = spr;

	}

	/// <summary>
	/// Scale returns to one whenever the switch is on, including after a random or counter hide in
	/// Awake.
	/// </summary>
	public override void FreashData(){
		if(!ZallalinSDK.Instance().isHouseadOpen)
			transform.localScale = Vector3.zero;
		else transform.localScale = Vector3.one;
	}
	
	private IEnumerator makeclick ()
	{
		// Before a click link has loaded, a click does nothing.
		if (bannerurl == "") yield break;
		// The link with givelink=1 appended returns text that is opened as the destination.
		WWW www = new WWW (bannerurl+"&givelink=1");
		yield return www;
		Application.OpenURL (www.text);
	}

	void OnDestroy ()
	{
		print ("bye ads");
	}
}
