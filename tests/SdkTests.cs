/*
 * Exercises the ad, purchase, push, rating, message-box and demo-scene components through the same
 * Game harness, checking object scales, UI text, PlayerPrefs and counts of log lines. Restart
 * keeps the save folder of the previous start, so switches written during one start can be read
 * back by the next. Some tests set static state directly, such as Unibiller.answerPaidForTests,
 * Advertisement.isInitialized and Input.mousePosition, to reach branches that the scripted
 * commands do not.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using WelbeVel.Rateme;
using Xunit;

public class SdkTests
{
    /// <summary>
    /// Calls Instance() on every access, so tests always see the current singleton.
    /// </summary>
    static ZallalinSDK Sdk { get { return ZallalinSDK.Instance(); } }
    static string Text(string name) { return Game.Get<Text>(name).text; }
    /// <summary>
    /// Regex.Escape makes the text match literally, so the brackets in tags like "[AdsHandler]" are
    /// not read as a character class. Each occurrence in the log adds one.
    /// </summary>
    static int Count(string s) { return Regex.Matches(Game.Log, Regex.Escape(s)).Count; }
    /// <summary>
    /// Only the x scale is read; the tests treat 0 as hidden and 1 as shown.
    /// </summary>
    static float Scale(string name) { return Game.Object(name).transform.localScale.x; }

    /// <summary>A new start of the game on the last test start's save folder.</summary>
    static void Restart(string scene)
    {
        // The folder is read before Game.Start and written back after it, so the scene loaded next
        // reads the files saved by the earlier start.
        string dir = Application.persistentDataPath;
        Game.Start("LevelSelect");
        Application.persistentDataPath = dir;
        Game.Run("load " + scene);
    }

    [Fact]
    public void InterstitialsAtStartWinAndFailUnlessSwitchedOff()
    {
        Game.Start("City");
        // One level start and one win give two interstitials.
        Game.Run("wait 1", "send ParkArea1 OnTriggerEnter CraneCargo", "wait 5");
        Assert.Equal(2, Count("[AdsHandler] interstitial shown"));
        // Another start followed by a fail raises the total to 4, one more for each.
        Game.Run("load City", "wait 1", "send WaterSurround OnTriggerEnter CraneTruck", "wait 5");
        Assert.True(Game.Object("FailPanel").activeSelf);
        Assert.Equal(4, Count("[AdsHandler] interstitial shown"));
        // Once interstitials are switched off, a further level start adds none, so the count stays
        // at 4.
        Game.Run("send ZallalinSDK CloseAdMobeInterstitialAllTheTime", "load City", "wait 1");
        Assert.Equal(4, Count("[AdsHandler] interstitial shown"));
    }

    [Fact]
    public void BannerLoadsHidesWhileMoreGamesShowAndComesBack()
    {
        Game.Start("Demo");
        // The banner receives its ad, then opening more games must hide it.
        Game.Run("wait 2.5", "send AdmobAdAgent ReceiveAd", "send MoreGamesManager Show");
        Assert.Contains("Load Banner", Game.Log);
        Assert.Contains("HideBannerAd", Game.Log);
        // After more games closes, the log must show both the banner moved to Top_Centered and the
        // Show Banner Error line.
        Game.Run("send MoreGamesManager Close");
        Assert.Contains("[AdMob] banner moved to Top_Centered", Game.Log);
        Assert.Contains("Show Banner Error", Game.Log);
    }

    [Fact]
    public void SwitchesRefreshEveryComponent()
    {
        Game.Start("Demo");
        // FreashZallalinComponents is sent after the switches, so every component applies them:
        // the house ad is scaled to 0 and the banner hidden.
        Game.Run("wait 2.5", "send AdmobAdAgent ReceiveAd", "send ZallalinSDK CloseHouseAdAllTheTime",
            "send ZallalinSDK CloseAdMobeBannerAllTheTime", "send ZallalinSDK FreashZallalinComponents");
        Assert.Equal(0, Scale("housead"));
        Assert.Contains("HideBannerAd", Game.Log);
        // Reopening both and refreshing again brings the house ad back to scale 1 and moves the
        // banner.
        Game.Run("send ZallalinSDK OpenHouseAdAllTheTime", "send ZallalinSDK OpenAdMobeBannerAllTheTime", "send ZallalinSDK FreashZallalinComponents");
        Assert.Equal(1, Scale("housead"));
        Assert.Contains("[AdMob] banner moved", Game.Log);
    }

    [Fact]
    public void AdSwitchesAreStoredAndReadOnTheNextStart()
    {
        Game.Start("Demo");
        // All three ad types are switched off, then a restart into City must read all three flags
        // as off and show no interstitial.
        Game.Run("send ZallalinSDK CloseAdMobeBannerAllTheTime", "send ZallalinSDK CloseAdMobeInterstitialAllTheTime", "send ZallalinSDK CloseHouseAdAllTheTime");
        Restart("City");
        Assert.False(Sdk.isAdmobBannerOpen || Sdk.isAdmobInterstitialOpen || Sdk.isHouseadOpen);
        Assert.DoesNotContain("interstitial shown", Game.Log);
        // Switching everything back on and restarting shows an interstitial again, so the open
        // state is stored as well.
        Game.Run("send ZallalinSDK OpenAdMobeBannerAllTheTime", "send ZallalinSDK OpenAdMobeInterstitialAllTheTime", "send ZallalinSDK OpenHouseAdAllTheTime");
        Restart("City");
        Assert.True(Sdk.isAdmobBannerOpen && Sdk.isAdmobInterstitialOpen && Sdk.isHouseadOpen);
        Assert.Contains("interstitial shown", Game.Log);
    }

    [Fact]
    public void RestoreAfterAPaidPurchaseShowsSuccessAndStoresTheFlag()
    {
        Game.Start("Garage");
        // Makes purchases answer as paid, so the buy that follows records a paid item.
        Unibiller.answerPaidForTests = true;
        Game.Run("send Garage OnRealMoneyBuy", "load Demo");
        // The restore button is inactive here, yet its OnPointerUp still runs when sent.
        Assert.False(Game.Object("RestoreButton").activeSelf);
        Game.Run("send RestoreButton OnPointerUp");
        Assert.Equal("Restore Purchase success!", Text("Message"));
        Assert.True(Game.Object("MessageBox").activeSelf);
        // A successful restore stores 1 under CanRestorePurchaseItem. CheckRestoreItem then
        // returns true and passes "car1" to its callback.
        Assert.Equal(1, PlayerPrefs.GetInt("CanRestorePurchaseItem"));
        string restored = null;
        Assert.True(Sdk.CheckRestoreItem("car1", id => restored = id));
        Assert.Equal("car1", restored);
    }

    [Fact]
    public void RestoreFindsNothingAfterAnUnpaidPurchase()
    {
        Game.Start("Garage");
        // Here answerPaidForTests is not set, so the restore logs the failure, shows no message
        // box and writes no flag.
        Game.Run("send Garage OnRealMoneyBuy", "load Demo", "send RestoreButton OnPointerUp");
        Assert.Contains("Restore Transactions Fail", Game.Log);
        Assert.Null(Game.Object("MessageBox"));
        Assert.False(PlayerPrefs.HasKey("CanRestorePurchaseItem"));
        Assert.False(Sdk.CheckRestoreItem("car1"));
    }

    [Fact]
    public void VideoItemShowsReadyAndCompletion()
    {
        Game.Start("Demo");
        Assert.Equal("IsDefaultUnityVideoAdReady : True", Text("DefaultVideoReady"));
        Game.Run("send VideoAdItem OnClickWatchVideo");
        // Each step adds a newline and then its label, so the text begins with a newline.
        Assert.Equal("\nVideoAdItem-> OnClickWatchVideo\nVideoAdItem-> OnUnityVideoAdCompleted", Text("VideoTestInfo"));
        // Clearing the initialized flag must make the next refresh, within 0.05 seconds, report
        // the reward video as not ready.
        UnityEngine.Advertisements.Advertisement.isInitialized = false;
        Game.Run("wait 0.05");
        Assert.Equal("IsRewardUnityVideoAdReady : False", Text("RewardVideoReady"));
    }

    [Fact]
    public void HouseAdLoadsAndItsClickOpensTheLink()
    {
        Game.Start("Demo");
        // After 0.1 seconds the house ad is fully opaque and shows a texture 250 pixels high.
        Game.Run("wait 0.1");
        Image ad = Game.Get<Image>("housead");
        Assert.Equal(1f, ad.color.a);
        Assert.Equal(250, ad.sprite.texture.height);
        Game.Run("send housead OnClick", "wait 0.05");
        Assert.Contains("Application.OpenURL(" + AdServer.AdPage + ")", Game.Log);
    }

    [Fact]
    public void HouseAdAndItemShowCtrlShowByCountAndByChance()
    {
        Game.Start("Demo");
        string seen = "";
        // Five loads of Demo give "00 11 00 00 11": the house ad and the item show appear together
        // on the second and fifth loads only.
        for (int i = 0; i < 5; i++)
        {
            if (i > 0) Game.Run("load Demo");
            seen += Scale("housead") + "" + Scale("ItemShow") + " ";
        }
        Assert.Equal("00 11 00 00 11 ", seen);
        // The objects start inactive, so showChangce = -1 is set before their components run on
        // activation. That negative chance leaves both at scale zero.
        GameObject a = new GameObject("A"), b = new GameObject("B");
        a.SetActive(false);
        b.SetActive(false);
        a.AddComponent<Image>();
        a.AddComponent<houseadnew>().showChangce = -1;
        b.AddComponent<ZallalinItemShowCtrl>().showChangce = -1;
        a.SetActive(true);
        b.SetActive(true);
        Assert.Equal(Vector3.zero, a.transform.localScale);
        Assert.Equal(Vector3.zero, b.transform.localScale);
    }

    [Fact]
    public void PushRegistersAndClickedNotificationsOpenPages()
    {
        Game.Start("Demo");
        // Start registers exactly one device code, "gcm-" followed by the device identifier.
        Assert.Equal("gcm-" + SystemInfo.deviceUniqueIdentifier, Assert.Single(AdServer.DeviceCodes));
        Assert.Contains("NativeGCMListener::OnDeviceRegistered fired", Game.Log);
        Game.Run("send NotificationListener NotificationClicked action=opengame;actioninfo=com.a",
            "send NotificationListener NotificationClicked action=openurl;actioninfo=http://localhost/b",
            "send NotificationListener NotificationClicked action=other;actioninfo=c");
        Assert.Contains("Application.OpenURL(market://details?id=com.a)", Game.Log);
        Assert.Contains("Application.OpenURL(http://localhost/b)", Game.Log);
        Assert.Equal(2, Count("Application.OpenURL"));
        // The quoted argument is one message whose two key=value pairs become two fields.
        Game.Run("send PushListener NotificationReceived \"title=Sale;body=50% off\"");
        Assert.Contains("OnNotificationReceived fired. notification.fields -> 2", Game.Log);
        Assert.Contains("notification[\"body\"] -> 50% off", Game.Log);
    }

    [Fact]
    public void RateAndShareButtons()
    {
        Game.Start("Demo");
        int before = Game.Log.Length;
        // These three handlers must write nothing to the log, checked by comparing its length
        // before and after.
        Game.Run("send FacebookButton OnPointerUp", "send MoreGameButton OnPointerUp", "send ButtonSound OnPointerDown");
        Assert.Equal(before, Game.Log.Length);
        Game.Run("send RateButton OnPointerUp", "send TwitterButton OnPointerUp", "send AdmobAdListener OnDismissScreen");
        Assert.Contains("Application.OpenURL(market://details?id=" + RatemeHandler.BundleId + ")", Game.Log);
        Assert.Contains("TwitterButton OpenTwitter", Game.Log);
        Assert.Contains("AdmobAdListener - OnDismissScreen() Fired.", Game.Log);
    }

    [Fact]
    public void MessageBoxModesAndCallbacks()
    {
        Game.Start("Demo");
        // Option mode shows the Cancel button and the NoButton labelled "Live", and hides Ok.
        Game.Run("send MessageBoxDemo ShowOption");
        Assert.Equal("Which one would you choose?", Text("Message"));
        Assert.Equal("Live", Text("NoButton"));
        Assert.True(Game.Object("CancelButton").activeSelf);
        Assert.False(Game.Object("OkButton").activeSelf);
        // Cancel replaces the message and switches to the Ok button, which then closes the box.
        Game.Run("send MessageBox OnButtonClick CancelButton");
        Assert.Equal("You just give up!", Text("Message"));
        Assert.False(Game.Object("CancelButton").activeSelf);
        Game.Run("send MessageBox OnButtonClick OkButton");
        Assert.False(Game.Object("MessageBox").activeSelf);
        Game.Run("send MessageBoxDemo ShowYesNo", "send MessageBox OnButtonClick YesButton");
        Assert.Equal("You click Yes", Text("Message"));
        Game.Run("send MessageBoxDemo ShowOkTip", "send MessageBox OnButtonClick OkButton");
        Assert.Equal("You click Ok", Text("Message"));
    }

    [Fact]
    public void DemoSceneButtons()
    {
        Game.Start("Demo");
        // LevelIndexChange reads 7 and writes 8, freezing shows a time scale of "0", and the
        // null-id and empty-id tests each log one missing game id, hence a count of 2.
        Game.Run("send LevelIndexInput set_text 7", "send LevelInput set_text 3", "send DemoScene LevelIndexChange", "send DemoScene TestAnalytics", "send DemoScene SetTimeScaleFreeze",
            "send DemoScene TriggerComplete", "send DemoScene ShowRateme", "send DemoScene TestNullAdsID",
            "send DemoScene TestEmptyAdsID", "send DemoScene Reload", "wait 0.05");
        Assert.Equal("8", Game.Get<InputField>("LevelIndexInput").text);
        Assert.Equal("0", Text("TimeScaleText"));
        Assert.Contains("[Rateme] level 3 complete", Game.Log);
        Assert.Contains("[MoreGames] more-games panel shown", Game.Log);
        Assert.True(RatemeHandler.GetInstance().Shown);
        Assert.Equal(2, Count("Advertisement.Initialize: no game id"));
        // DeleteAllPlayerPrefs removes AdTimse, and Escape quits.
        Game.Run("send DemoScene DeleteAllPlayerPrefs", "key Escape");
        Assert.False(PlayerPrefs.HasKey("AdTimse"));
        Assert.Contains("Application.Quit()", Game.Log);
        Game.Run("send DemoScene LoadGameScene");
        Assert.Equal("City", Application.loadedLevelName);
    }

    [Fact]
    public void DebugBoxAfterThirtyOneTapsBottomLeft()
    {
        Game.Start("Demo");
        // Twenty taps, one tap at (500, 50) and then thirty taps show no box, so the off-corner
        // tap must reset the count. The thirty-first tap after it draws the box.
        for (int i = 0; i < 20; i++) Game.Run("key Mouse0");
        Input.mousePosition = new Vector3(500, 50, 0);
        Game.Run("key Mouse0");
        Input.mousePosition = Vector3.zero;
        for (int i = 0; i < 30; i++) Game.Run("key Mouse0");
        Assert.DoesNotContain(EngineLoop.guiDrawn, g => g.StartsWith("[text]"));
        Game.Run("key Mouse0");
        Assert.Contains("[text] -isloadFalse", EngineLoop.guiDrawn);
    }

    [Fact]
    public void SetPXAndTheWaterDemoMenu()
    {
        Game.Start("Demo");
        ZallalinComponent banner = Game.Get<ZallalinAdMobBanner>("Banner");
        banner.transform.position = new Vector3(1, 2, 3);
        // SetPX replaces only x, so (1, 2, 3) becomes (9, 2, 3).
        banner.SetPX(9);
        Assert.Equal(new Vector3(9, 2, 3), banner.transform.position);
        Assert.Contains("[CameraFade] fade in", Game.Log);
        Assert.Contains("[label] Water demo menu", EngineLoop.guiDrawn);
        // The Menu key hides the water demo menu, and Return shows it again.
        Game.Run("key Menu");
        Assert.DoesNotContain("[label] Water demo menu", EngineLoop.guiDrawn);
        Game.Run("key Return");
        Assert.Contains("[label] Water demo menu", EngineLoop.guiDrawn);
    }
}
