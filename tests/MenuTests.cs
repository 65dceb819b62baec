/*
 * Drives the menu scenes through the Game test harness. Each test calls Game.Start, then feeds
 * scripted commands through Game.Run: sending a message to a named object, loading a scene,
 * waiting seconds or pressing a drawn GUI button. It then checks object activity, PlayerPrefs
 * values, the loaded scene name and lines in Game.Log. PlayerPrefs and Game.User keep their values
 * across scene loads within one test, so persistence is checked by reloading a scene with load.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    /// <summary>
    /// Encodes each marker as 1 if active and 0 if not, in array order. If only the third of three
    /// markers is active, the result is "001", so a picker's whole selection compares as one
    /// string.
    /// </summary>
    static string Shown(GameObject[] marks) { return string.Concat(marks.Select(m => m.activeSelf ? 1 : 0)); }

    [Fact]
    public void TitleShowsCoverMakesOverlayAndCallsHooks()
    {
        Game.Start();
        Assert.True(Game.Object("CoverPanel").activeSelf);
        Assert.NotNull(GameObject.Find("MyTT"));
        Assert.Contains("Main game data loaded", Game.Log);
        Assert.Contains("MyUtils.ob()", Game.Log);
        // Hooks 2 and 8 are checked separately, so the test accepts them in either order.
        Assert.Contains("adkaiguankongzhi(2)", Game.Log);
        Assert.Contains("adkaiguankongzhi(8)", Game.Log);
        Assert.True(Game.Get<Toggle>("SoundToggle").isOn && Game.Get<Toggle>("MusicToggle").isOn);
    }

    [Fact]
    public void SoundAndMusicSwitchesAreStoredAndShownOnNextStart()
    {
        Game.Start();
        // Switching sound off stores 0 under MixerVolume and must not create MusicVolume, so each
        // switch writes only its own key.
        Game.Run("send SoundToggle set_isOn false");
        Assert.Equal(0f, PlayerPrefs.GetFloat("MixerVolume"));
        Assert.False(PlayerPrefs.HasKey("MusicVolume"));
        // Reloading Cover rebuilds the toggles from the stored values, which is what shows the
        // switch was kept.
        Game.Run("load Cover");
        Assert.False(Game.Get<Toggle>("SoundToggle").isOn);
        Assert.True(Game.Get<Toggle>("MusicToggle").isOn);
        // Both switches are flipped before the reload, which checks that each toggle reads back
        // its own key rather than a shared one.
        Game.Run("send SoundToggle set_isOn true", "send MusicToggle set_isOn false", "load Cover");
        Assert.True(Game.Get<Toggle>("SoundToggle").isOn);
        Assert.False(Game.Get<Toggle>("MusicToggle").isOn);
    }

    [Fact]
    public void SettingsToggleAndClose_ReopensAfterClose()
    {
        Game.Start();
        GameObject panel = Game.Object("SettingPanel");
        // OnSetting toggles the panel: the first call shows it and the second hides it.
        Game.Run("send Cover OnSetting");
        Assert.True(panel.activeSelf);
        Game.Run("send Cover OnSetting");
        Assert.False(panel.activeSelf);
        // Closing with OnCloseSetting must leave the following OnSetting able to show the panel
        // again, so the close and the toggle have to stay in step.
        Game.Run("send Cover OnSetting", "send Cover OnCloseSetting");
        Assert.False(panel.activeSelf);
        Game.Run("send Cover OnSetting");
        Assert.True(panel.activeSelf);
    }

    [Fact]
    public void PlayFirstTimeGoesToHelpLaterThroughLoadingToGarage()
    {
        Game.Start();
        // The first OnPlayer writes FristTime = 1 at once, while the scene change comes later.
        Game.Run("send Cover OnPlayer");
        Assert.Equal(1, PlayerPrefs.GetInt("FristTime"));
        // The scene is still Cover at 1.9 seconds and is Help by 2.1, so the delay lies between
        // those two times.
        Game.Run("wait 1.9");
        Assert.Equal("Cover", Application.loadedLevelName);
        Game.Run("wait 0.2");
        Assert.Equal("Help", Application.loadedLevelName);
        // On a later play, the path through Help is skipped: within 0.05 seconds the Garage load
        // is logged and done.
        Game.Run("load Cover", "send Cover OnPlayer", "wait 0.05");
        Assert.Contains("Loading Garage", Game.Log);
        Assert.Equal("Garage", Application.loadedLevelName);
    }

    [Fact]
    public void HelpOpensItsPanel_BackToCover_PlayToGarage()
    {
        Game.Start();
        // Help goes through the same delay of about two seconds, hence the 2.05 wait, and it must
        // leave FristTime at 0.
        Game.Run("send Cover OnHelp", "wait 2.05");
        Assert.Equal("Help", Application.loadedLevelName);
        Assert.True(Game.Object("HelpPanel").activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("FristTime"));
        Game.Run("send Help OnBack", "wait 2.05");
        Assert.Equal("Cover", Application.loadedLevelName);
        Game.Run("load Help", "send Help OnPlay", "wait 2.05");
        Assert.Equal("Garage", Application.loadedLevelName);
    }

    [Fact]
    public void ExitDialogNoAndMoreGamesCloseIt_YesExitsAndQuits()
    {
        Game.Start();
        Game.Run("send ExitGame No");
        Assert.Null(Game.Object("ExitGame"));
        // Each case reloads Cover, because after No, Game.Object no longer finds an ExitGame
        // object.
        Game.Run("load Cover", "send ExitGame OnMoreGames");
        Assert.Null(Game.Object("ExitGame"));
        // More games closes the dialog without reaching the exit hook.
        Assert.DoesNotContain("tuichu", Game.Log);
        Game.Run("load Cover", "send ExitGame Yes");
        Assert.Contains("MyUtils.tuichu()", Game.Log);
        Assert.Contains("Application.Quit()", Game.Log);
    }

    [Fact]
    public void OverlayShowsAndHidesButtonsThatCallTheSdk_JiangliAdds500()
    {
        Game.Start();
        // At 0.05 seconds nothing is drawn yet; by 0.1 seconds the overlay's two buttons and its
        // label are drawn.
        Game.Run("send MyTT sse", "wait 0.05");
        Assert.Empty(EngineLoop.guiDrawn);
        Game.Run("wait 0.05");
        // Assert.Equal compares the whole draw list, so the order of the buttons and the label is
        // fixed as well.
        Assert.Equal(new[] { "[button] 更多 精彩", "[button] 隐私 政策", "[label] 客服邮箱：support@studio.example" }, EngineLoop.guiDrawn);
        Game.Run("gui 更多");
        Assert.Contains("MyUtils.Openopposdk()", Game.Log);
        Game.Run("gui 隐私");
        Assert.Contains("MyUtils.yinsizhengce()", Game.Log);
        // hhe clears the drawn overlay after the same short wait.
        Game.Run("send MyTT hhe", "wait 0.05");
        Assert.Empty(EngineLoop.guiDrawn);
        int money = Game.User.money;
        // jiangli must add exactly 500 to the money read just before it, without logging an error.
        Game.Run("send MyTT jiangli");
        Assert.Equal(money + 500, Game.User.money);
        Assert.DoesNotContain("error:", Game.Log);
    }

    [Fact]
    public void CoinsLabelFollowsMoney_ShopCallsHook7()
    {
        Game.Start("Garage");
        Game.Run("wait 0.05");
        Text label = Game.Get<Coins>("Coins").text;
        Assert.Equal("" + Game.User.money, label.text);
        // Money is changed directly, and a 0.5 second wait must be enough for the label to catch
        // up.
        Game.User.money += 250;
        Game.Run("wait 0.5");
        Assert.Equal("" + Game.User.money, label.text);
        Game.Run("send Coins OnShop");
        Assert.Contains("adkaiguankongzhi(7)", Game.Log);
    }

    [Fact]
    public void ControlChoiceStoredShownByEveryPicker_LevelShowsIt()
    {
        Game.Start("Garage");
        Game.Run("wait 0.05");
        // With no stored choice, the first marker is selected, giving "100".
        Assert.Equal("100", Shown(Game.Get<CtrlChoose>("CtrlChoose").yess));
        // Choose3 stores 2, so the stored value counts from zero while the method names count from
        // one.
        Game.Run("send CtrlChoose Choose3");
        Assert.Equal(2, PlayerPrefs.GetInt("vehicleCtrlType"));
        Assert.Equal("001", Shown(Game.Get<CtrlChoose>("CtrlChoose").yess));
        Game.Run("load City", "wait 0.05");
        CarParkUICtrl ui = Game.Get<CarParkUICtrl>("UI");
        Assert.Equal("001", Shown(ui.ctrls));
        Game.Run("send GameRule ShowPause", "wait 0.05");
        CtrlChoose pausePicker = Game.Get<CtrlChoose>("CtrlChoose");
        Assert.Equal("001", Shown(pausePicker.yess));
        // The pause picker updates at once, but the level UI's marks change only when HidePause
        // runs.
        Game.Run("send CtrlChoose Choose2");
        Assert.Equal("010", Shown(pausePicker.yess));
        Assert.Equal("001", Shown(ui.ctrls));
        Game.Run("send GameRule HidePause");
        Assert.Equal("010", Shown(ui.ctrls));
    }
}
