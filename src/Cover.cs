/*
 * Runs the title screen. Start queues three Java calls on the Android UI thread, plays the "Cover"
 * tween and sets the sound and music toggles from PersistentAudioSettings. The toggle handlers
 * store either full or zero volume. The settings button opens and closes the Setting panel,
 * tracked by the isSettingOpen flag. The Play button sends a first-time player to Help, using the
 * "FristTime" PlayerPrefs flag, and everyone else to Garage through the Loading scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class Cover : MonoBehaviour
{
    public Toggle music;
    public Toggle sound;

    bool isSettingOpen;

    void Start()
    {
        MyTween.get_tw();


        // Each of these blocks gets Unity's current Android activity and posts a lambda to its UI
        // thread. The lambda creates a MyUtils Java object and calls the static method with an
        // integer argument. The Java side runs on the Android UI thread, not Unity's main thread,
        // so its timing relative to the rest of Start is not fixed.
        UnityEngine.AndroidJavaObject currentActivity = new UnityEngine.AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<UnityEngine.AndroidJavaObject>("currentActivity");
        currentActivity.Call("runOnUiThread", new UnityEngine.AndroidJavaRunnable(() =>
        {
            new UnityEngine.AndroidJavaObject("com.renrovan.cjrxfcapk.nearme.gamecenter.MyUtils").CallStatic("ob");
        }));

        UnityEngine.AndroidJavaObject currentActivity2 = new UnityEngine.AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<UnityEngine.AndroidJavaObject>("currentActivity");
        currentActivity2.Call("runOnUiThread", new UnityEngine.AndroidJavaRunnable(() =>
        {
            new UnityEngine.AndroidJavaObject("com.renrovan.cjrxfcapk.nearme.gamecenter.MyUtils").CallStatic("adkaiguankongzhi", 2);
        }));


        UnityEngine.AndroidJavaObject currentActivity3 = new UnityEngine.AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<UnityEngine.AndroidJavaObject>("currentActivity");
        currentActivity3.Call("runOnUiThread", new UnityEngine.AndroidJavaRunnable(() =>
        {
            new UnityEngine.AndroidJavaObject("com.renrovan.cjrxfcapk.nearme.gamecenter.MyUtils").CallStatic("adkaiguankongzhi", 8);
        }));


        UITween.ShowTween("Cover");

        // The toggles are only ever switched off here. A saved volume of exactly 0 shows as
        // unchecked, and any other value keeps the toggle's scene default. The exact comparison
        // holds because OnSound and OnMusic write only 1 or 0. Changing isOn raises the toggle's
        // onValueChanged event.
        if (PersistentAudioSettings.MixerVolume == 0)
        {
            sound.isOn = false;
        }

        if (PersistentAudioSettings.MusicVolume == 0)
        {
            music.isOn = false;
        }

        // Called only for its side effect; the returned value is not kept.
        Main.Sington();
    }

    /// <summary>
    /// Maps the toggle straight to full (1) or silent (0) volume, with no levels in between.
    /// </summary>
    public void OnSound(bool ison)
    {
        if (ison)
        {
            PersistentAudioSettings.MixerVolume = 1.0f;
        }
        else
        {
            PersistentAudioSettings.MixerVolume = 0.0f;
        }
    }

    public void OnMusic(bool ison)
    {
        if (ison)
        {
            PersistentAudioSettings.MusicVolume = 1.0f;
        }
        else
        {
            PersistentAudioSettings.MusicVolume = 0.0f;
        }
    }

    /// <summary>
    /// The Java call fires on every press, whether the panel is opening or closing. A second press
    /// while the panel is open hides it, so one button serves as both open and close.
    /// </summary>
    public void OnSetting()
    {
        UnityEngine.AndroidJavaObject currentActivity = new UnityEngine.AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<UnityEngine.AndroidJavaObject>("currentActivity");
        currentActivity.Call("runOnUiThread", new UnityEngine.AndroidJavaRunnable(() =>
        {
            new UnityEngine.AndroidJavaObject("com.renrovan.cjrxfcapk.nearme.gamecenter.MyUtils").CallStatic("adkaiguankongzhi", 3);
        }));

        // isSettingOpen tracks whether the Setting panel is shown; OnCloseSetting hides it and
        // clears the flag.
        if (!isSettingOpen)
        {
            isSettingOpen = true;
            UITween.ShowTween("Setting");

        }
        else
        {


            isSettingOpen = false;
            UITween.HideTween("Setting");
        }

    }


    /// <summary>
    /// Hides the panel and clears the flag even if the panel was not open. This keeps the flag in
    /// step, so the next OnSetting opens the panel again.
    /// </summary>
    public void OnCloseSetting()
    {

        UITween.HideTween("Setting");
        isSettingOpen = false;
        UnityEngine.AndroidJavaObject currentActivity = new UnityEngine.AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<UnityEngine.AndroidJavaObject>("currentActivity");
        currentActivity.Call("runOnUiThread", new UnityEngine.AndroidJavaRunnable(() =>
        {
            new UnityEngine.AndroidJavaObject("com.renrovan.cjrxfcapk.nearme.gamecenter.MyUtils").CallStatic("adkaiguankongzhi", 2);
        }));
    }


    public void OnHelp()
    {
        UnityEngine.AndroidJavaObject currentActivity = new UnityEngine.AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<UnityEngine.AndroidJavaObject>("currentActivity");
        currentActivity.Call("runOnUiThread", new UnityEngine.AndroidJavaRunnable(() =>
        {
            new UnityEngine.AndroidJavaObject("com.renrovan.cjrxfcapk.nearme.gamecenter.MyUtils").CallStatic("adkaiguankongzhi", 3);
        }));
        ChangeScene.StartChange("Help", 2.0f);
    }


    public void OnPlayer()
    {
        // The flag is 0 until the first Play press. That press goes to Help and stores 1, and
        // every later press goes straight to OnNext. Help's own OnPlay leads on to Garage, so
        // first-time players reach it too.
        if (PlayerPrefs.GetInt("FristTime", 0) == 0)
        {
            ChangeScene.StartChange("Help", 2.0f);
            PlayerPrefs.SetInt("FristTime", 1);
        }
        else
        {
            OnNext();
        }
    }

    public void OnNext()
    {

        // Unlike the other transitions here, this one goes through Loading instead of
        // ChangeScene.StartChange.
        Loading.LoadScene("Garage", "Loading");
    }
}
