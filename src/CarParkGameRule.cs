/*
 * Runs one level of a vehicle mission: it loads the level prefab, counts the timer down each
 * frame, and decides between failure (time out, vehicle out of bounds, all goods lost) and a win
 * (mission complete). Outcomes arrive as named notifications registered in Start. Each handler
 * sets isFail or iswin and schedules a delayed result screen through DOVirtual.DelayedCall. The
 * win screen compares the time left against three per-level thresholds to award stars and money,
 * and writes them into the shared user data. It also switches the controlled vehicle, retargets
 * the follow camera and traffic center, and restores TimeManager.scale for pause and scene
 * changes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;


public class CarParkGameRule : MonoBehaviour
{

    /// <summary>
    /// Returns the instance cached by Awake; a call made before Awake runs falls back to a scene
    /// search and caches what it finds.
    /// </summary>
    public static CarParkGameRule Instance
    {
        get
        {
            if (_instnce != null)
            {
                return _instnce;
            }

            _instnce = FindObjectOfType<CarParkGameRule>();
            return _instnce;
        }
    }

    /// <summary>
    /// Read from user data on every call, so the value moves with nowlevel after OnNextLevel
    /// increments it.
    /// </summary>
    public int level
    {
        get
        {
            return Main.Sington().GetUserData().nowlevel;
        }
    }

    public CraneControl CurrentCraneControl()
    {
        return this.userCraneTruckCrane;
    }

    public VehicleType currentVehicleType;
    public SmoothFollow followCamera;
    public CameraCullByDistanceWithLayer followCameraCull;

    public GameObject player;
    public RCCCarControllerV2 userCar;
	public RCCCarControllerV2 userCraneTruck;
    public CraneControl userCraneTruckCrane;

    public VehicleTypeCameraList cameraList;

    public CarParkUICtrl uiCtrl;

    public int nowCameraIndex;

    public bool loadExcelData;


    public TrafficCtrlCenter frafficCtrlCenter;


    /// <summary>
    /// Seconds left on the clock. In an EditorLevel it starts at 1 and counts up instead, so the
    /// timeout check never fires there.
    /// </summary>
    public float time = 100;

    public float hp = 3;

    public bool isFail;

    public bool iswin;


    /// <summary>
    /// BusPeopleGoInOver decrements this and activates finalPoint only when it reaches exactly
    /// zero. It therefore has to start at the number of boarding events; from 0 the first decrement
    /// gives -1 and the point never appears.
    /// </summary>
    public int missionCount = 0;

    public List<CargoZoneInVehicle> truckCargoZoneList = new List<CargoZoneInVehicle>();

    public GameObject finalPoint;


    public bool EditorLevel;

    /// <summary>
    /// Goods count from the last GoodChange, checked again by ShowGoodLoseOver after its delay.
    /// </summary>
    private int nowGoods = 0;

    private static CarParkGameRule _instnce;

    public bool notIngame=true;

    /// <summary>
    /// Star thresholds cached by DetactTime for the in-game best-time display.
    /// </summary>
    private float s1Time;
    private float s2Time;
    private float s3Time;

    void Awake()
    {
        Debug.Log("CarParkGameRule  Awake");
        _instnce = this;
		ZallalinSDK.Instance ().change_priority(1);
		ZallalinSDK.Instance ().ShowInterstisialAdmob ("");
		// Screens wider than 2000 pixels are forced down to 1280x768 full screen.
		if (Screen.width > 2000) {
			Screen.SetResolution (1280,768,true);
		}

    }

    void OnDestroy()
    {
        Debug.Log("CarParkGameRule OnDestroy ");
        MasterAudio.StopAllOfSound("Slime_Flow_Loop");
    }

    void Start()
    {
        Debug.Log("CarParkGameRule Start ");



        CityScene.CheckCityScene();       
		UITween.SetTweenHide ("Door");
        // Handlers are bound by name, so each string must match a private method below that takes
        // a Notification.
        NotificationCenter.DefaultCenter.AddObserver(this, "ParkComplete");
        NotificationCenter.DefaultCenter.AddObserver(this, "BusPeopleGoInOver");
        NotificationCenter.DefaultCenter.AddObserver(this, "MissionComplete");
        NotificationCenter.DefaultCenter.AddObserver(this, "OutSide");
        NotificationCenter.DefaultCenter.AddObserver(this, "GoodChange");
        
        Invoke("PlayMusic", 0.1f);

        if (!EditorLevel)
        {
             // Loads the prefab at "Level/Level<n>" from Resources; for example, level 3 loads
             // "Level/Level3".
             Instantiate(Resources.Load("Level/Level" + Main.Sington().GetUserData().nowlevel));
            time = Main.Sington().GetNowLevelData(level).Time;
        }
        else
        {
            time = 1;
        }
      
        StartCoroutine(DetactTime());

    }

    /// <summary>
    /// Walks the thresholds from highest (g3st) to lowest (g1st), yielding a frame at a time. Each
    /// time the clock drops to a threshold it plays the next star tween and shows the next
    /// threshold. Example with g3st=60, g2st=40, g1st=20: the label shows 01:00, then at 60s
    /// BestStar1 plays and the label shows 00:40. If the thresholds are not descending, later loops
    /// pass in the same frame.
    /// </summary>
    IEnumerator DetactTime()
    {
        s1Time = Main.Sington().GetNowLevelData(Main.Sington().GetUserData().nowlevel).g1st;
        s2Time = Main.Sington().GetNowLevelData(Main.Sington().GetUserData().nowlevel).g2st;
        s3Time = Main.Sington().GetNowLevelData(Main.Sington().GetUserData().nowlevel).g3st;
        uiCtrl.bestTime.text = uiCtrl.GetTimeString(s3Time);
        while (this.time > s3Time)
        {
            yield return null;
        }
        UITween.ShowTween("BestStar1");
        uiCtrl.bestTime.text = uiCtrl.GetTimeString(s2Time);
        while (this.time > s2Time)
        {
            yield return null;
        }
        UITween.ShowTween("BestStar2");
        uiCtrl.bestTime.text = uiCtrl.GetTimeString(s1Time);
        while (this.time > s1Time)
        {
            yield return null;
        }
        UITween.ShowTween("BestStar3");
        uiCtrl.bestTime.text = uiCtrl.GetTimeString(s1Time);
    }

    private void ShowTip1()
    {
    }

    private void ShowTip2()
    {
    }

    public void PlayMusic()
    {
        MasterAudio.StartPlaylist("InGame");
    }


    // Update is called once per frame
    void Update()
    {
        MyTween tween = MyTween.get_tw();
        if (!EditorLevel)
        {
            // The countdown freezes once the level is won, failed or paused, and also at zero.
            if (time > 0 && !iswin && !isFail&&!isPause)
            {
                time -= Time.deltaTime;
            }
        }
        else
        {
            time += Time.deltaTime;
        }

        // The isFail guard makes the timeout fire only once, and not at all after a crash or goods
        // failure.
        if (time <= 0 && !isFail)
        {
            isFail = true;
            notIngame = false;
            uiCtrl.ShowInfo("超时!");
            DOVirtual.DelayedCall(1.0f, ShowFail);
            MasterAudio.PlaySound("超时");
        }

        // Mirrors the static list shared by CargoZoneInVehicle on every frame.
        truckCargoZoneList = CargoZoneInVehicle.truckCargoZoneList;
    }

    /// <summary>
    /// Freezes the time scale to 0 before opening the fail panel; OpenFail itself keeps the panel
    /// from opening twice.
    /// </summary>
    private void ShowFail()
    {
        Debug.Log("CarParkGameRule ShowFail ");
		ZallalinSDK.Instance().change_priority(1);
		ZallalinSDK.Instance().ShowInterstisialAdmob ("");
		TimeManager.scale = 0f;
        uiCtrl.OpenFail();
    }


    /// <summary>
    /// Switches to "Camera2" and takes control away from the vehicle.
    /// </summary>
    private void ParkComplete(NotificationCenter.Notification note)
    {
        Debug.Log("CarParkGameRule ParkComplete ");
        followCamera.ChangeCameraByName("Camera2",true);
        currentVehicleType.ToggleVehicleControl(false);
    }

    private void OutSide(NotificationCenter.Notification note)
    {
        Debug.Log("CarParkGameRule OutSide ");
        followCamera.ChangeCameraByName("Dead", true);
        currentVehicleType.ToggleVehicleControl(false);
        // isFail is read before it is set below, so the delayed crash message appears only if no
        // earlier failure happened.
        if (!isFail)
        {
            Invoke("ShowOutSideOver", 1.5f);
        }
        TimeManager.scale = 0.5f;
        // Raising the rigidbody's center of mass to a local height of 5 makes the vehicle roll
        // over easily during the slowed crash.
        currentVehicleType.targetVehicle.GetComponent<Rigidbody>().centerOfMass = new Vector3(0, 5, 0);
        isFail = true;
    }

    private void GoodChange(NotificationCenter.Notification note)
    {
        Debug.Log("CarParkGameRule GoodChange ");
        // The sender must be a GoodTriger. The label shows remaining/total; for example, 3 left of
        // 5 reads "3/5".
        nowGoods = ((GoodTriger)note.sender).totleGoods;
        uiCtrl.FreashGoodData(((GoodTriger)note.sender).totleGoods + "/" + ((GoodTriger)note.sender).goods.Length);
        if (nowGoods == 0 && !isFail)
        {
            // ShowGoodLoseOver checks nowGoods again after the 1s delay, so goods regained within
            // that second cancel the failure.
            Invoke("ShowGoodLoseOver", 1f);
        }
    }


    void ShowGoodLoseOver()
    {
        Debug.Log("CarParkGameRule ShowGoodLoseOver ");

        // Each native call is posted to run on the Android UI thread through the current Unity
        // activity.
        AndroidJavaObject currentActivity2 = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
        currentActivity2.Call("runOnUiThread", new AndroidJavaRunnable(() => {
            AndroidJavaObject MyUtils = new AndroidJavaObject("com.renrovan.cjrxfcapk.nearme.gamecenter.MyUtils");
            MyUtils.CallStatic("adkaiguankongzhi",6);
        }));
        AndroidJavaObject currentActivity = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
        currentActivity.Call("runOnUiThread", new AndroidJavaRunnable(() => {
            AndroidJavaObject MyUtils = new AndroidJavaObject("com.renrovan.cjrxfcapk.nearme.gamecenter.MyUtils");
            MyUtils.CallStatic("xhshoubanner");
        }));
        if (nowGoods == 0)
        {
            isFail = true;
            uiCtrl.ShowInfo("货物全部丢失!");
            DOVirtual.DelayedCall(2.0f, ShowFail);
            MasterAudio.PlaySound("超时");
        }
    }

    void ShowOutSideOver()
    {
        Debug.Log("CarParkGameRule ShowOutSideOver ");
		AndroidJavaObject currentActivity2 = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
		currentActivity2.Call("runOnUiThread", new AndroidJavaRunnable(()=>{
			AndroidJavaObject MyUtils = new AndroidJavaObject("com.renrovan.cjrxfcapk.nearme.gamecenter.MyUtils");
			MyUtils.CallStatic("adkaiguankongzhi" ,6);
		}));

		AndroidJavaObject currentActivity = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
		currentActivity.Call("runOnUiThread", new AndroidJavaRunnable(()=>{
			AndroidJavaObject MyUtils = new AndroidJavaObject("com.renrovan.cjrxfcapk.nearme.gamecenter.MyUtils");
			MyUtils.CallStatic("xhshoubanner");
		}));

        TimeManager.scale = 0.5f;
        uiCtrl.ShowInfo("你撞车了!");
        DOVirtual.DelayedCall(2.0f, ShowFail);
        MasterAudio.PlaySound("超时");

    }

    private void BusPeopleGoInOver(NotificationCenter.Notification note)
    {
        Debug.Log("CarParkGameRule BusPeopleGoInOver ");
        currentVehicleType.ToggleVehicleControl(true);
        followCamera.ChangeCameraByName(cameraList.GetCameraName(0),true);
        // Each boarding event that finishes hands control back to the vehicle and restores its
        // first camera before counting down.
        missionCount--;
        if (missionCount == 0)
        {
            Debug.Log("CarParkGameRule BusPeopleGoInOver this.missionCount == 0 "); 
            finalPoint.SetActive(true);
        }

    }

    /// <summary>
    /// Setting iswin stops the countdown in Update, so the time left here is the value ShowWinUI
    /// scores. The game is slowed to 0.5 and the win UI appears 2s later.
    /// </summary>
    private void MissionComplete(NotificationCenter.Notification note)
    {

        Debug.Log("CarParkGameRule  MissionComplete");

		AndroidJavaObject currentActivity2 = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
		currentActivity2.Call("runOnUiThread", new AndroidJavaRunnable(()=>{
			AndroidJavaObject MyUtils = new AndroidJavaObject("com.renrovan.cjrxfcapk.nearme.gamecenter.MyUtils");
			MyUtils.CallStatic("adkaiguankongzhi" ,6);
		}));

		AndroidJavaObject currentActivity = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
		currentActivity.Call("runOnUiThread", new AndroidJavaRunnable(()=>{
			AndroidJavaObject MyUtils = new AndroidJavaObject("com.renrovan.cjrxfcapk.nearme.gamecenter.MyUtils");
			MyUtils.CallStatic("xhshoubanner");
		}));
			notIngame=false;
			iswin = true;
			TimeManager.scale = 0.5f;
        MasterAudio.StopAllPlaylists();
        MasterAudio.PlaySound("完成任务");
        
        DOVirtual.DelayedCall(2.0f, ShowWinUI);
        VehicleType.ClosedAllVehicle();
    }

    /// <summary>
    /// Awards one star for each threshold the remaining time strictly beats. Example with g1st=20,
    /// g2st=40, g3st=60 and 45s left: Star1 and Star2 show, outStar is 2 and tweenDelay is 1.6.
    /// </summary>
    private void ShowWinUI()
    {
        iswin = true;
		ZallalinSDK.Instance().change_priority(1);
		ZallalinSDK.Instance().ShowInterstisialAdmob ("");
		TimeManager.scale = 0;
        uiCtrl.OpenWin();
        UITween.SetTweenHide("winOver");
        UITween.SetTweenHide("winOverButton");
        UITween.SetTweenHide("Star1");
        UITween.SetTweenHide("Star2");
        UITween.SetTweenHide("Star3");
        int outStar = 0;
        float tweenDelay = 1;
        if (this.time > Main.Sington().GetNowLevelData(Main.Sington().GetUserData().nowlevel).g1st)
        {
            tweenDelay += 0.3f;
            UITween.ShowTween("Star1");
            outStar++;

        }
        if (this.time > Main.Sington().GetNowLevelData(Main.Sington().GetUserData().nowlevel).g2st)
        {
            UITween.ShowTween("Star2");
            tweenDelay += 0.3f;
            outStar++;
        }
        if (this.time > Main.Sington().GetNowLevelData(Main.Sington().GetUserData().nowlevel).g3st)
        {
            UITween.ShowTween("Star3");
            tweenDelay += 0.3f;
            outStar++;
        }


        // Only improvement over the stored nowStars pays. With 1 star stored, 2 earned and money
        // 100, nowStarBonus is 1 and starBonue is 100, and 2 is stored; a replay with no
        // improvement pays no star bonus.
        int starBonue = 0;
        int nowStarBonus = 0;
        if (outStar > Main.Sington().GetNowLevelData(Main.Sington().GetUserData().nowlevel).nowStars)
        {
            nowStarBonus = (outStar - Main.Sington().GetNowLevelData(Main.Sington().GetUserData().nowlevel).nowStars);
            starBonue = (outStar - Main.Sington().GetNowLevelData(Main.Sington().GetUserData().nowlevel).nowStars) * Main.Sington().GetNowLevelData(this.level).money;
            Main.Sington().GetNowLevelData(Main.Sington().GetUserData().nowlevel).nowStars = outStar;
        }
        // The last level has no next level to unlock.
        if (Main.Sington().GetNowLevelData(Main.Sington().GetUserData().nowlevel+1) != null)
        Main.Sington().GetNowLevelData(Main.Sington().GetUserData().nowlevel+1).isunlcok = true;

        // The time bonus truncates time times exmoney; for example, 45.7s at exmoney 10 gives 457.
        // The info strings show the count and the rate side by side.
        this.uiCtrl.SetWinInfo(starBonue,(int)(this.time* Main.Sington().GetNowLevelData(this.level).exmoney),"x" + nowStarBonus+"    x" + Main.Sington().GetNowLevelData(this.level).money,"x"+(int)this.time+"    x" + Main.Sington().GetNowLevelData(this.level).exmoney);
        GameDataEditor.GDEUserDataData data = Main.Sington().GetUserData();

        // The star bonus and the time bonus are added to the player's money in the shared user
        // data.
        data.money += starBonue + (int)(this.time * Main.Sington().GetNowLevelData(this.level).exmoney);

        DOVirtual.DelayedCall(tweenDelay, () =>
        {
            UITween.ShowTween("winOver");
        });
        // The continue button waits for the rating handler's completion callback, which runs after
        // the same delay as the winOver tween.
        DOVirtual.DelayedCall(tweenDelay, () =>
        {
            ZenmerexGames.Rateme.RatemeLevelHandler.GetInstance().CompleteLevel((this.level).ToString(), delegate
            {
                UITween.ShowTween("winOverButton");
            });         
        });

    }

    private void HitSomeThing(NotificationCenter.Notification note)
    {
    }

    /// <summary>
    /// Does nothing while neither the vehicle nor its crane accepts control; otherwise switches to
    /// the vehicle's second camera.
    /// </summary>
    public void CameraNextChange()
    {
        Debug.Log("CarParkGameRule  CameraNextChange");
        if(!currentVehicleType.canControl)
        {
            if (currentVehicleType.targetCrane == null || !currentVehicleType.targetCrane.canControl)
            {
                return;
            }
           
        }

        followCamera.ChangeCameraByName(cameraList.GetCameraName(1),true);
    }

    public void ShowPause()
    {
        Debug.Log("CarParkGameRule  ShowPause");
        // Pausing works only while the vehicle accepts control and the game is not already paused.
        if (isPause) { return; }

        if (!currentVehicleType.canControl)
        {
            return;
        }

        TimeManager.scale = 0;
        uiCtrl.OpenPause();
        isPause = true;
    }
    /// <summary>
    /// Read by Update, which stops the countdown while the game is paused.
    /// </summary>
    public bool isPause;


    public void HidePause()
    {
        Debug.Log("CarParkGameRule  HidePause");
        if (!isPause) { return; }
        TimeManager.scale = 1;
        isPause = false;
        uiCtrl.ClosePause();
    }

    public void OnMenu()
    {
        Debug.Log("CarParkGameRule  OnMenu");
        // Each scene change restores time scale 1, because pause, win and fail leave it at 0 or
        // 0.5.
        TimeManager.scale = 1;
        Loading.LoadScene("Cover", "Loading");        
    }

    public void OnLevelSelect()
    {
        Debug.Log("CarParkGameRule  OnLevelSelect");
        TimeManager.scale = 1;
        Loading.LoadScene("Garage", "Loading");   
    }

    public void OnReset()
    {
        Debug.Log("CarParkGameRule  OnReset");
        TimeManager.scale = 1;
        Loading.LoadScene(Application.loadedLevelName,"Loading");
    }

    /// <summary>
    /// With no next level, goes to "Cover". If the next level belongs to another scene, goes to
    /// "SceneSelect" without incrementing. Otherwise advances nowlevel and loads "Garage".
    /// </summary>
    public void OnNextLevel()
    {
        Debug.Log("CarParkGameRule  OnNextLevel");
        TimeManager.scale = 1;
		if (Main.Sington().GetNowLevelData(Main.Sington().GetUserData().nowlevel + 1) == null)
        {
            Loading.LoadScene("Cover", "Loading");
            return;
        }  
        if (Main.Sington().GetNowLevelData(Main.Sington().GetUserData().nowlevel + 1).belongscene != Main.Sington().GetUserData().nowScene)
        {
            Loading.LoadScene("SceneSelect", "Loading");
            return;
        } 
        Main.Sington().GetUserData().nowlevel++;
        Loading.LoadScene("Garage", "Loading");
    }

    /// <summary>
    /// Switching to a different vehicle disables the current one (skipped when there is none yet)
    /// and enables the target. For a target with a crane, isCraneControl chooses between the crane
    /// and the body. For the same vehicle with a crane, it toggles between body and crane. For the
    /// same vehicle without a crane, it acts only if control was lost.
    /// </summary>
    public void ChangeVehicle(VehicleType vehicleType, bool isCraneControl, float cameraDelay)
    {
        Debug.Log("CarParkGameRule  ChangeVehicle");
        VehicleType targetVehicle = VehicleType.GetVehicle (vehicleType, true);

        if (targetVehicle == null)
        {
            Debug.LogError("Can not find Target Vehicle");
            return;
        }

        if (targetVehicle != this.currentVehicleType)
        {
            if (targetVehicle.targetCrane == null)
            {
                if (currentVehicleType != null)
                    this.currentVehicleType.ToggleVehicleType(false, false);
                targetVehicle.ToggleVehicleType(true, false);
            }
            else
            {

                if (currentVehicleType != null)
                    this.currentVehicleType.ToggleVehicleType(false, false);
                targetVehicle.ToggleVehicleType(!isCraneControl, isCraneControl);

            }
            this.currentVehicleType = targetVehicle;
            FreshPlayerTarget(currentVehicleType, isCraneControl, cameraDelay);

        }
        else
        {
            if (currentVehicleType.targetCrane != null)
            {
                targetVehicle.ToggleVehicleType(!isCraneControl, isCraneControl);
                FreshPlayerTarget(currentVehicleType, isCraneControl, cameraDelay);
            }
            else
            {
                if (!currentVehicleType.canControl)
                {
                    currentVehicleType.ToggleVehicleType(true, false);
                    FreshPlayerTarget(currentVehicleType, isCraneControl, cameraDelay);
                }
            }

        }
    }
    public void FreshPlayerTarget(VehicleType targetVehicle, bool isCraneControl, float delayTime)
    {
        if (delayTime <= 0)
        {
            FreshPlayerTarget(targetVehicle, isCraneControl);
            return;
        }
        cameraList.GetCameraName(0, targetVehicle, isCraneControl);
        // Passes false for ignoreTimeScale, unlike the other delayed calls here, which use the
        // default.
        DOVirtual.DelayedCall(delayTime, () =>
        {
            FreshPlayerTarget(targetVehicle, isCraneControl);
        }, false);
    }

    /// <summary>
    /// Points the traffic center, the camera target and the camera choice at the vehicle, and finds
    /// the cull component lazily on first use.
    /// </summary>
    public void FreshPlayerTarget(VehicleType targetVehicle, bool isCraneControl)
    {
        frafficCtrlCenter.playerTarget = targetVehicle.transform;
        followCamera.target = targetVehicle.CameraTarget(isCraneControl);
        followCamera.ChangeCameraByName(cameraList.GetCameraName(0, targetVehicle, isCraneControl), true);
        if (followCameraCull == null)
        {
            followCameraCull = followCamera.gameObject.GetComponentInChildren<CameraCullByDistanceWithLayer>();
        }
        cameraList.CheckCameraCullConf(followCameraCull);
        // Crane control hides the city water surround collider; every other case shows it.
        if (isCraneControl && currentVehicleType.targetCrane != null)
        {
            NotificationCenter.DefaultCenter.PostNotification(this, "HideCityWaterSroundCollider");
            return;
        }
        NotificationCenter.DefaultCenter.PostNotification(this, "ShowCityWaterSroundCollider");
    }
}
