/*
 * Keeps exactly one of the yess objects active to mark the chosen control type. The choice is
 * saved in PlayerPrefs under keyId + "CtrlType", which is "vehicleCtrlType" with the default
 * keyId. Choose1 to Choose3 store 0, 1 or 2 and post FreshControlType. Each registered instance
 * handles it by reloading its saved index and reactivating the matching object.
 */
using UnityEngine;

public class CtrlChoose : MonoBehaviour {

	public GameObject[] yess;
	public int nowChoose;


	public string keyId = "vehicle";

	// Use this for initialization
	void Start () {
		FreshControlType();

		NotificationCenter.DefaultCenter.AddObserver (this, "FreshControlType");
	}


	void FreshControlType()
	{
		nowChoose = GetPlayerPrefs (0);

		for(int i = 0; i < yess.Length; i++)
		{
			yess[i].SetActive(false);
		}

		// Indexes yess by the stored value, so yess needs at least three entries for Choose3 to
		// work.
		yess [nowChoose].SetActive (true);
	}

	public void Choose1()
	{
		nowChoose = 0;

		SetPlayerPrefs (nowChoose);

		NotificationCenter.DefaultCenter.PostNotification (this, "FreshControlType");
	}


	public void Choose2()
	{
		nowChoose = 1;

		SetPlayerPrefs (nowChoose);

		NotificationCenter.DefaultCenter.PostNotification (this, "FreshControlType");
	}

	public void Choose3()
	{
		nowChoose = 2;

		SetPlayerPrefs (nowChoose);

		NotificationCenter.DefaultCenter.PostNotification (this, "FreshControlType");
	}


	public void SetPlayerPrefs(int value)
	{
		PlayerPrefs.SetInt (keyId+"CtrlType", value);
	}
	
	public int GetPlayerPrefs(int defaultValue)
	{

		return PlayerPrefs.GetInt (keyId+"CtrlType", defaultValue);
	}
}
