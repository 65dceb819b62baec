/*
 * Drives the Garage scene through Game's player commands and checks car browsing, coin and
 * real-money purchases, upgrades, item cells, tabs and the daily bonus. Each test begins with
 * Game.Start, so statics, the save folder and the captured log are fresh. Open then writes the day
 * stamp, an optional int pref and the coin balance before loading Garage, so the scene finds them
 * in place when it starts. Assertions read component fields, PlayerPrefs keys, UI text and lines
 * in the captured log.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GarageTests
{
    /// <summary>
    /// Whole days since DateTime's tick origin in local time, so Today - 1 is yesterday; the game
    /// writes the same count into the NowDay pref, as DailyBonusDayRules checks after a load.
    /// </summary>
    static int Today { get { return (int)(DateTime.Now.Ticks / TimeSpan.TicksPerDay); } }

    /// <summary>
    /// Stamping NowDay with today means the daily bonus pays nothing on load, so coins stay at the
    /// given figure (1000 by default); pref and value seed one extra int, e.g. Car1_nowLevel = 3.
    /// </summary>
    static Garage Open(int money = 1000, string pref = null, int value = 0)
    {
        Game.Start();
        PlayerPrefs.SetInt("NowDay", Today);
        if (pref != null) PlayerPrefs.SetInt(pref, value);
        Game.User.money = money;
        Game.Run("load Garage");
        return Game.Get<Garage>("Garage");
    }

    /// <summary>
    /// Relies on each panel object being named with a "Panel" suffix; activeSelf reads only the
    /// object's own flag, not whether its parents are active.
    /// </summary>
    static bool Shown(string panel) { return Game.Object(panel + "Panel").activeSelf; }
    static string Text(string name) { return Game.Get<Text>(name).text; }

    [Fact]
    public void BrowseCarsStopsAtTheEndsAndShowsEachPage()
    {
        Game.Start();
        Game.User.nowcar = "Car2";
        Game.Run("load Garage");
        Garage g = Game.Get<Garage>("Garage");
        // Cars are keyed Car1 to Car3 in this order, so nowcar "Car2" starts the index at 1.
        Assert.Equal(new[] { "Car1", "Car2", "Car3" }, g.cars.Select(c => c.Key));
        Assert.Equal(1, g.nowCar);
        // From index 1 the first left reaches 0 and the second is clamped there, which also hides
        // the left button.
        Game.Run("send Garage OnLeft", "send Garage OnLeft");
        Assert.Equal(0, g.nowCar);
        Assert.False(g.leftButton.activeSelf);
        Assert.True(g.rightButton.activeSelf);
        Assert.True(g.carShows[0].activeSelf);
        Assert.False(Shown("CarLock"));
        Assert.Equal("500", Text("CarNeedMoneyText"));
        Assert.Equal(" $0.99", Text("CarNeedRealMoneyText"));
        Assert.Equal("200", Text("UpDateNeedMoneyText"));
        // The bar holds a ratio, here 40 of 70 (about 0.571), compared to three decimal places.
        Assert.Equal(40f / 70, g.speedLevel.value, 3);
        Assert.Equal(30f / 60, g.handlLevel.value, 3);
        Assert.Equal(3, g.paints.list.Count);
        Assert.Equal(2, g.wheels.list.Count);
        Assert.Equal(2, g.borads.list.Count);
        Assert.False(Shown("OnlyMoney"));
        // Three rights from index 0 stop at 2, the last car, which is locked and hides the right
        // button.
        Game.Run("send Garage OnRight", "send Garage OnRight", "send Garage OnRight");
        Assert.Equal(2, g.nowCar);
        Assert.False(g.rightButton.activeSelf);
        Assert.True(g.carShows[2].activeSelf && !g.carShows[0].activeSelf);
        Assert.True(Shown("CarLock"));
        Assert.True(Shown("OnlyMoney"));
        Assert.Contains("adkaiguankongzhi(4)", Game.Log);
        // The wait lets the delayed scene change finish before loadedLevelName is read.
        Game.Run("send Garage OnBack", "wait 2.5");
        Assert.Equal("Cover", Application.loadedLevelName);
    }

    [Fact]
    public void BuyCarWithCoinsUnlocksIt()
    {
        Garage g = Open();
        // Buying Car2 costs 800 here (1000 leaves 200), and the unlock is saved under the pref key
        // Car2_isunlcok.
        Game.Run("send Garage OnRight", "send Garage BuyCar", "send MessageBox OnButtonClick YesButton");
        Assert.Equal(200, Game.User.money);
        Assert.True(g.cars[1].isunlcok);
        Assert.Equal(1, PlayerPrefs.GetInt("Car2_isunlcok"));
        Assert.False(Shown("CarLock"));
    }

    [Fact]
    public void UpgradeRaisesOneLevelAndHidesTheButtonAtLevel5()
    {
        // Car1 starts at level 3; each upgrade costs 200 (1000 to 800), and level 5 is the top,
        // where the button hides and both bars equal their maximum bars.
        Garage g = Open(1000, "Car1_nowLevel", 3);
        Game.Run("send Garage OnClickUpdate", "send MessageBox OnButtonClick YesButton");
        Assert.Equal(800, Game.User.money);
        Assert.Equal(4, g.cars[0].nowLevel);
        Assert.True(Shown("UpgradeButton"));
        Game.Run("send Garage OnClickUpdate", "send MessageBox OnButtonClick YesButton");
        Assert.Equal(5, PlayerPrefs.GetInt("Car1_nowLevel"));
        Assert.False(Shown("UpgradeButton"));
        Assert.Equal(g.speedMaxLevel.value, g.speedLevel.value);
        Assert.Equal(g.handlMaxLevel.value, g.handlLevel.value);
    }

    [Fact]
    public void FullUpgradeByVideo()
    {
        Garage g = Open();
        // The video route jumps straight to level 5 and spends no coins; the ad is answered in
        // process and only logged.
        Game.Run("send Garage OnFullUpdate");
        Assert.Contains("[UnityAds] showed the ad", Game.Log);
        Assert.Equal(5, g.cars[0].nowLevel);
        Assert.False(Shown("UpgradeButton"));
        Assert.Equal(1000, Game.User.money);
    }

    [Fact]
    public void RealMoneyUnpaidDoesNothingPaidUnlocksThenFullyUpgrades()
    {
        // The first real-money buy on a locked car only unlocks it at level 0; a second buy on the
        // owned car fully upgrades it to 5. answerPaidForTests is a static, so the next Game.Start
        // puts it back.
        Garage g = Open();
        Game.Run("send Garage OnRight", "send Garage OnRealMoneyBuy");
        Assert.Contains("car2 was not paid", Game.Log);
        Assert.False(g.cars[1].isunlcok);
        Unibiller.answerPaidForTests = true;
        Game.Run("send Garage OnRealMoneyBuy");
        Assert.True(g.cars[1].isunlcok);
        Assert.Equal(0, g.cars[1].nowLevel);
        Assert.False(Shown("CarLock"));
        Game.Run("send Garage OnRealMoneyBuy");
        Assert.Equal(5, g.cars[1].nowLevel);
        Assert.False(Shown("UpgradeButton"));
        Assert.Equal(1000, Game.User.money);
    }

    [Fact]
    public void TabsShowTheirPanelsOnly()
    {
        Open();
        // The six objects the tabs toggle; after every click exactly the two listed for that tab
        // must be shown and the other four hidden.
        string[] all = { "UpgradeBoard", "PaintBanner", "WheelBanner", "UpgradePanel", "PaintButton", "WheelButton" };
        var tabs = new Dictionary<string, string> { ["WheelClick"] = "WheelBanner WheelButton", ["UpgradeBoardClick"] = "UpgradeBoard UpgradePanel", ["PaintClick"] = "PaintBanner PaintButton" };
        // Each tab is clicked twice in a mixed order, so a tab that fails to hide another tab's
        // objects is caught.
        foreach (string click in "WheelClick UpgradeBoardClick PaintClick UpgradeBoardClick WheelClick PaintClick".Split(' '))
        {
            Game.Run("send Garage " + click);
            foreach (string p in all) Assert.Equal(tabs[click].Split(' ').Contains(p), Shown(p));
        }
    }

    [Fact]
    public void ItemCellsApplyOwnedBuyWithCoinsOrUnlockByVideo()
    {
        // PaintsCell#2 is Car1's second paint: unlocking costs 200 and applies it at once, saved
        // as Car1_nowpaint. Clicking the owned first cell applies it with no prompt. Answering
        // NoButton on the wheel prompt is the route the test name calls unlocking by video: the
        // wheel is unlocked and applied while coins stay at 800.
        Garage g = Open();
        Game.Run("send PaintsCell#2 OnClick");
        Assert.Equal("Do you wanna unlock this paint?", Text("Message"));
        Game.Run("send MessageBox OnButtonClick YesButton");
        ItemBuyButton paint = Game.Get<ItemBuyButton>("PaintsCell#2");
        Assert.Equal(800, Game.User.money);
        Assert.True(paint.data.isunlcok);
        Assert.False(paint.carlock.gameObject.activeSelf);
        Assert.Equal("Car1Paint2", PlayerPrefs.GetString("Car1_nowpaint"));
        Game.Run("send PaintsCell#1 OnClick");
        Assert.Equal("Car1Paint1", g.cars[0].nowpaint.Key);
        Game.Run("send WheelsCell#2 OnClick", "send MessageBox OnButtonClick NoButton");
        Assert.Equal("Car1Wheel2", PlayerPrefs.GetString("Car1_nowwheel"));
        Assert.True(g.cars[0].wheel_list[1].isunlcok);
        Assert.Equal(800, Game.User.money);
    }

    [Fact]
    public void PlayStoresTheCarAndGoesToLevelSelect()
    {
        Open();
        // Play saves the chosen car both to user data and to the UserData_nowcar pref; the wait
        // covers the scene change.
        Game.Run("send Garage OnRight", "send Garage Play", "wait 2.5");
        Assert.Equal("Car2", Game.User.nowcar);
        Assert.Equal("Car2", PlayerPrefs.GetString("UserData_nowcar"));
        Assert.Equal("LevelSelect", Application.loadedLevelName);
    }

    [Fact]
    public void DailyBonusPaysDayOneThenCloses()
    {
        // Starting in Garage without Open leaves NowDay unset, so the bonus panel opens on day 1.
        Game.Start("Garage");
        GameObject daily = Game.Object("DailyBonus");
        Assert.True(daily.activeSelf);
        // At 1.2 s day 1 is marked TODAY but nothing is paid and the close button is hidden; one
        // second later 100 coins are paid, the image shows, GetCoins is triggered and the sound
        // plays.
        Game.Run("wait 1.2");
        Assert.Equal("TODAY", Text("Day1Label"));
        Assert.False(Game.Object("CloseButton").activeSelf);
        Assert.Equal(1000, Game.User.money);
        Game.Run("wait 1");
        DayItem day = Game.Get<DayItem>("Day1");
        Assert.Equal(1100, Game.User.money);
        Assert.True(day.hasImage.enabled);
        Assert.Equal("GetCoins", day.GetComponent<Animator>().lastTrigger);
        Assert.True(day.GetComponent<AudioSource>().isPlaying);
        Assert.True(Game.Object("CloseButton").activeSelf);
        Game.Run("send DailyBonus Close", "wait 0.1");
        // Unity's overloaded equality makes a destroyed object compare equal to null, so this
        // proves Close destroyed the panel.
        Assert.True(daily == null);
        Game.Run("load Garage");
        Assert.False(Game.Object("DailyBonus").activeSelf);
    }

    [Theory]
    [InlineData(-1, 0, 1)]
    [InlineData(1, 1, 3)]
    [InlineData(3, 2, 1)]
    [InlineData(1, 4, 1)]
    public void DailyBonusDayRules(int daysAgo, int lastGot, int expectedDay)
    {
        // Cases: -1 sets no prefs, a first run, so day 1. Yesterday with DailyBouns 1 (day 2
        // taken) gives day 3, stored back as 2. Three days ago breaks the run, back to day 1.
        // Yesterday after day 5 (stored 4) wraps to day 1.
        Game.Start();
        if (daysAgo >= 0)
        {
            PlayerPrefs.SetInt("NowDay", Today - daysAgo);
            PlayerPrefs.SetInt("DailyBouns", lastGot);
        }
        Game.Run("load Garage", "wait 2.5");
        Assert.Equal(expectedDay - 1, PlayerPrefs.GetInt("DailyBouns"));
        Assert.Equal(Today, PlayerPrefs.GetInt("NowDay"));
        Assert.Equal("TODAY", Text("Day" + expectedDay + "Label"));
        // Day n pays 100 times n, e.g. day 3 gives 1300, and images show for every day up to
        // today's.
        Assert.Equal(1000 + 100 * expectedDay, Game.User.money);
        for (int i = 1; i <= 5; i++)
            Assert.Equal(i <= expectedDay, Game.Get<DayItem>("Day" + i).hasImage.enabled);
    }

    [Fact]
    public void TooFewCoinsGoesToShopAndBuysNothing()
    {
        // 100 coins is short for the 800 car, the 200 upgrade and the 200 paint alike.
        Garage g = Open(100);
        Game.Run("send Garage OnRight", "send Garage BuyCar", "send MessageBox OnButtonClick YesButton");
        // The car shortfall message offers Yes, which leads to the logged adkaiguankongzhi(7)
        // call; the upgrade and paint messages end in a full-width mark.
        Assert.Equal("金钱不足", Text("Message"));
        Game.Run("send MessageBox OnButtonClick YesButton");
        Assert.Contains("adkaiguankongzhi(7)", Game.Log);
        Assert.False(g.cars[1].isunlcok);

        Game.Run("send Garage OnLeft", "send Garage OnClickUpdate", "send MessageBox OnButtonClick YesButton");
        Assert.Equal("金钱不足！", Text("Message"));
        Assert.Equal(0, g.cars[0].nowLevel);

        Game.Run("send PaintsCell#2 OnClick", "send MessageBox OnButtonClick YesButton");
        Assert.Equal("金钱不足！", Text("Message"));
        // The paint shortfall shows only OK; OK logs a second (7) call and returns to the paint
        // prompt, with the paint still locked and coins at 100.
        Assert.True(Game.Object("OkButton").activeSelf && !Game.Object("NoButton").activeSelf);
        Game.Run("send MessageBox OnButtonClick OkButton");
        // n occurrences split the log into n + 1 pieces, so this counts exactly two calls.
        Assert.Equal(2, Game.Log.Split("adkaiguankongzhi(7)").Length - 1);
        Assert.True(Game.Object("MessageBox").activeSelf);
        Assert.Equal("Do you wanna unlock this paint?", Text("Message"));
        Assert.False(g.paints.list[1].GetComponent<ItemBuyButton>().data.isunlcok);
        Assert.Equal(100, Game.User.money);
    }
}
