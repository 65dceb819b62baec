/*
 * Handles the buttons of an exit dialog. Yes asks an Android plugin class to run its static exit
 * routine on the UI thread and then quits. No and OnMoreGames destroy the dialog's GameObject.
 */
using UnityEngine;
using UnityEngine.SceneManagement; 

public class ExitGame : MonoBehaviour {

	void Start () {
	
	}
	public void OnMoreGames(){
		
		Debug.Log ("ExitGame Yes");


		No();
	}

	public void Yes () {

		Debug.Log ("ExitGame Yes");
		
		AndroidJavaObject activity = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
		// runOnUiThread posts the runnable to the Android UI thread, so Application.Quit below is
		// reached without waiting for the plugin call to finish.
		activity.Call("runOnUiThread", new AndroidJavaRunnable(() => {

			AndroidJavaObject pluginClass = new AndroidJavaObject("com.renrovan.cjrxfcapk.nearme.gamecenter.MyUtils");
			pluginClass.CallStatic("tuichu");

		}));

		Application.Quit ();

		
	}
    public void No()
    {
		Destroy( this.gameObject);
    }
   
}
