/*
 * Runs the car garage. Start reads every Car-schema record into cars, creates a ShowBus model for
 * each under busSpace, and selects the user's current car. FreashPage then redraws everything for
 * cars[nowCar]: arrows, visible model, lock overlay, item lists, upgrade button, stat sliders and
 * prices. A car or upgrade is paid for in one of three ways: in-game money after a confirm dialog,
 * ZallalinSDK billing, or a rewarded video. Item buttons post ChangeColor, ChangeWheel or
 * ChangeBoard, and this class answers each with a FreashPartyBusSurface notification and a sound.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class Garage : ZallalinComponent {

    /// <summary>
    /// cars and carShows are filled in the same order, so carShows[i] is the model for cars[i] and
    /// nowCar indexes both.
    /// </summary>
    public List<GameDataEditor.GDECarData> cars = new List<GameDataEditor.GDECarData>();
    public List<GameObject> carShows = new List<GameObject>();

    public int nowCar = 0;


    public Transform busSpace;


    public Transform ccamera;


    public GameObject rightButton;
    public GameObject leftButton;


    public Text carNeedMoney;

    public ItemListCtrl paints;
    public ItemListCtrl wheels;
    public ItemListCtrl borads;

    public Slider speedLevel;
    public Slider speedMaxLevel;

    public Slider handlLevel;
    public Slider handlMaxLevel;



    public Text upDateNeedMoney;

    public Text fullDateNeedMoney;
    /// <summary>
    /// Tracks whether the CarLock tween is shown, so it is shown or hidden only when the lock state
    /// actually changes between pages.
    /// </summary>
    bool isnowPageLock;



    public GameObject daily;

    // Use this for initialization
    void Start () {


        List<string> carKeys = Main.Sington().GetKeysBySchema("Car");

        for(int i = 0; i < carKeys.Count;i++)
        {
            GameDataEditor.GDECarData carData;

            GameDataEditor.GDEDataManager.DataDictionary.TryGetCustom<string, object, GameDataEditor.GDECarData>(carKeys[i], out carData);

            cars.Add(carData);
        }

        for(int i = 0; i < cars.Count;i++)
        {

            GameObject carShow = (GameObject)GameObject.Instantiate(Resources.Load("ShowBus/" + cars[i].toshow));

            carShow.transform.SetParent(busSpace,false);

            carShows.Add(carShow);

            // If several keys matched, the last one would win. If none matches, nowCar stays 0.
            if(cars[i].Key == Main.Sington().GetUserData().nowcar)
            {
                nowCar = i;
            }


        }



        FreashPage();


        PaintClick();


        NotificationCenter.DefaultCenter.AddObserver(this, "ChangeColor");
        NotificationCenter.DefaultCenter.AddObserver(this, "ChangeWheel");
        NotificationCenter.DefaultCenter.AddObserver(this, "ChangeBoard");

        // The daily bonus panel is opened only when today's bonus has not been collected.
        if(!DailyBonusCtrl.IsGot())
        {
            daily.SetActive(true);
        }

    }



    public void OnRealMoneyBuy()
    {
        // The result arrives later through BuySucceeded, which reads the current car again. That
        // method assumes nowCar has not changed in the meantime.
        ZallalinSDK.Instance().BillItem(this, GetNowCar().buycarkeykey);
    }


    /// <summary>
    /// One callback serves both purchases, and the car's unlock state tells them apart. A locked
    /// car is unlocked; an already unlocked car is raised straight to the level cap of 5.
    /// </summary>
    override public void BuySucceeded()
    {
        //car buy and fullupgrade

        if (!GetNowCar().isunlcok) //buy car
        {
            GetNowCar().isunlcok = true;
            FreashPage();
            MasterAudio.PlaySound("Buy");
        }
        else //fullupgrade
        {
            cars[nowCar].nowLevel = 5;
            FreashPage();
            MasterAudio.PlaySound("upgrade");
        }

    }

    public void Play()
    {
        // The chosen car's key is stored on the user data before the scene change so the next
        // scene can find it.
        Main.Sington().GetUserData().nowcar = GetNowCar().Key;
        ChangeScene.StartChange("LevelSelect", 2.0f);
    }




    void ChangeColor(NotificationCenter.Notification note)
    {
        // The sender is the ItemBuyButton that posted the notification, and its data becomes the
        // car's paint. The same holds for the wheel in ChangeWheel.
        GetNowCar().nowpaint = ((ItemBuyButton)note.sender).data;
        NotificationCenter.DefaultCenter.PostNotification(this, "FreashPartyBusSurface");
        MasterAudio.PlaySound("Paint");
    }


    void ChangeWheel(NotificationCenter.Notification note)
    {
        GetNowCar().nowwheel = ((ItemBuyButton)note.sender).data;
        NotificationCenter.DefaultCenter.PostNotification(this, "FreashPartyBusSurface");
        MasterAudio.PlaySound("WheelUpdate");
    }

    void ChangeBoard(NotificationCenter.Notification note)
    {
        NotificationCenter.DefaultCenter.PostNotification(this, "FreashPartyBusSurface");
        MasterAudio.PlaySound("WheelUpdate");
    }

    public GameDataEditor.GDECarData GetNowCar()
    {
        // Throws if cars is empty or nowCar is out of range. OnLeft and OnRight keep nowCar
        // between 0 and cars.Count - 1.
        return cars[nowCar];
    }


    public void OnBack()
    {
        ChangeScene.StartChange("Cover", 2.0f);
    }



    void FreashPage()
    {
        // Each arrow is hidden at its end of the list. With a single car, both are hidden.
        if(nowCar == 0)
        {
            leftButton.SetActive(false);

        }
        else
        {
            leftButton.SetActive(true);
        }

        if(nowCar == cars.Count - 1)
        {
            rightButton.SetActive(false);
        }
        else
        {
            rightButton.SetActive(true);
        }

        for(int i = 0; i < carShows.Count; i++)
        {
            carShows[i].gameObject.SetActive(false);
        }

        carShows[nowCar].gameObject.SetActive(true);


        // A locked car raises the CarLock overlay and posts ResetCamera on every refresh, not only
        // when the lock state changes.
        if(cars[nowCar].isunlcok)
        {
            if(isnowPageLock)
            {
                UITween.HideTween("CarLock");
                isnowPageLock = false;
            }
            
        }
        else
        {
            if(!isnowPageLock)
            {
                UITween.ShowTween("CarLock");
                isnowPageLock = true;
            }

            NotificationCenter.DefaultCenter.PostNotification(this, "ResetCamera");


        }
        // The three item lists are rebuilt from scratch on every refresh, so the cells always
        // match the car now shown.
        paints.CreatList(cars[nowCar].paint_list);
        wheels.CreatList(cars[nowCar].wheel_list);
        borads.CreatList(cars[nowCar].borad_list);


        upDateNeedMoney.text = string.Empty + cars[nowCar].upDateMoney;

        fullDateNeedMoney.text = " ";

        // Level 5 is the cap. At the cap the upgrade button is hidden, which is the only thing
        // stopping UpgradeYes from going past 5.
        if(cars[nowCar].nowLevel >= 5)
        {
            UITween.HideTween("UpgradeButton");
        }
        else
        {
            UITween.ShowTween("UpgradeButton");
        }


        // Stat = base + level × step, and the maximum uses level 5. For example, speed 40,
        // speedAdd 4, level 2 gives 48 of a possible 60. The sliders then show 48/70 ≈ 0.69 and
        // 60/70 ≈ 0.86. Handling is scaled by 60 the same way.
        float speed = cars[nowCar].speed + cars[nowCar].nowLevel * cars[nowCar].speedAdd;
        float speedmax = cars[nowCar].speed + 5 * cars[nowCar].speedAdd;


        float handl = cars[nowCar].handl + cars[nowCar].nowLevel * cars[nowCar].handlAdd;
        float handlmax = cars[nowCar].handl + 5 * cars[nowCar].handlAdd;

        speedLevel.value = speed / 70;
        speedMaxLevel.value = speedmax / 70;
        handlLevel.value = handl / 60;
        handlMaxLevel.value = handlmax / 60;



        carNeedMoney.text = string.Empty + cars[nowCar].money;


        // Looks the text up by object name on every refresh. An active object named
        // "CarNeedRealMoneyText" with a Text component must exist in the scene.
        GameObject.Find("CarNeedRealMoneyText").GetComponent<Text>().text = " " + GetNowCar().buycarneedrealmoney;




        // The OnlyMoney tween is shown exactly when the car's in-game price is 0.
        if(cars[nowCar].money == 0)
        {
            UITween.ShowTween("OnlyMoney");
        }
        else
        {
            UITween.HideTween("OnlyMoney");
        }

    }

    public void OnFullUpdate()
    {
		Debug.Log(GetNowCar().fullUpdatekey);
		// The upgrade itself happens in OnUnityVideoAdCompleted, which sets the current car to
		// level 5.
		ZallalinSDK.Instance().WatchRewardUnityVideoAd(this);


    }



	override public void OnUnityVideoAdCompleted()
	{
		cars [nowCar].nowLevel = 5;
		FreashPage();
		MasterAudio.PlaySound("upgrade");
	}

    public void OnClickUpdate()
    {
        // Opens a confirm window on this GameObject with UpgradeYes as the callback name. BuyCar
        // does the same with BuyCarYes.
        InfoWindowsCtrl.AddInfo(this.gameObject, "你想升级这辆车吗??", "UpgradeYes");
    }


    void UpgradeYes()
    {
        // Example: money 500 and an upgrade cost of 200 leave 300 and raise the level by one.
        // Money short of the cost opens a second window whose callback is GoShop.
        if (Main.Sington().GetUserData().money >= cars[nowCar].upDateMoney)
        {


			Main.Sington().GetUserData().money -= cars[nowCar].upDateMoney;



            cars[nowCar].nowLevel++;

            FreashPage();
            MasterAudio.PlaySound("upgrade");



        }
        else
        {
      
			InfoWindowsCtrl.AddInfo(this.gameObject, "金钱不足！", "GoShop");

        }
    }

    public void BuyCar()
    {
        InfoWindowsCtrl.AddInfo(this.gameObject, "你想买这辆车吗?", "BuyCarYes");
    }

    void BuyCarYes()
    {
        if (Main.Sington().GetUserData().money >= cars[nowCar].money)
        {
			Main.Sington().GetUserData().money -= cars[nowCar].money;

            cars[nowCar].isunlcok = true;

            FreashPage();
            MasterAudio.PlaySound("Buy");

        }
        else
        {
      
			InfoWindowsCtrl.AddInfo(this.gameObject, "金钱不足", "GoShop");

        }
    }

    /// <summary>
    /// Only makes the Java call with 7 and writes a log line; it does not change scene.
    /// </summary>
    void GoShop()
    {
		UnityEngine.AndroidJavaObject currentActivity = new UnityEngine.AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<UnityEngine.AndroidJavaObject>("currentActivity");
		currentActivity.Call("runOnUiThread", new UnityEngine.AndroidJavaRunnable(() =>
			{
				new UnityEngine.AndroidJavaObject("com.renrovan.cjrxfcapk.nearme.gamecenter.MyUtils").CallStatic("adkaiguankongzhi" , 7);
			}));

		Debug.Log("ChangeScene.StartChange(Shop, 2f);");
    }


    public void OnLeft()
    {

        UnityEngine.AndroidJavaObject currentActivity = new UnityEngine.AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<UnityEngine.AndroidJavaObject>("currentActivity");
        currentActivity.Call("runOnUiThread", new UnityEngine.AndroidJavaRunnable(() =>
            {
                new UnityEngine.AndroidJavaObject("com.renrovan.cjrxfcapk.nearme.gamecenter.MyUtils").CallStatic("adkaiguankongzhi" , 4);
            }));




        // Clamped at 0 here and at cars.Count - 1 in OnRight. The arrow buttons are hidden at
        // those ends anyway.
        nowCar--;

        if(nowCar < 0)
        {
            nowCar = 0;
        }

        FreashPage();


    }


    public void OnRight()
    {

        UnityEngine.AndroidJavaObject currentActivity = new UnityEngine.AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<UnityEngine.AndroidJavaObject>("currentActivity");
        currentActivity.Call("runOnUiThread", new UnityEngine.AndroidJavaRunnable(() =>
            {
                new UnityEngine.AndroidJavaObject("com.renrovan.cjrxfcapk.nearme.gamecenter.MyUtils").CallStatic("adkaiguankongzhi" , 4);
            }));




        nowCar++;

        if(nowCar == cars.Count)
        {
            nowCar--;
        }

        FreashPage();


    }

    /// <summary>
    /// Each of these three tab handlers shows one tab's banner and button and hides the others.
    /// UpgradeBoardClick instead shows UpgradeBoard and UpgradePanel and hides both banners and
    /// buttons.
    /// </summary>
    public void PaintClick()
    {
        UITween.HideTween("UpgradeBoard");

        UITween.ShowTween("PaintBanner");

        UITween.HideTween("WheelBanner");

        UITween.HideTween("UpgradePanel");

        UITween.ShowTween("PaintButton");

        UITween.HideTween("WheelButton");


    }


    public void WheelClick()
    {
        UITween.HideTween("UpgradeBoard");

        UITween.HideTween("PaintBanner");

        UITween.ShowTween("WheelBanner");

        UITween.HideTween("UpgradePanel");

        UITween.HideTween("PaintButton");

        UITween.ShowTween("WheelButton");

    }

    public void UpgradeBoardClick()
    {
        UITween.ShowTween("UpgradeBoard");

        UITween.HideTween("PaintBanner");

        UITween.HideTween("WheelBanner");

        UITween.ShowTween("UpgradePanel");

        UITween.HideTween("PaintButton");

        UITween.HideTween("WheelButton");
    }



    // Update is called once per frame
    void Update () {
	
	}
}
