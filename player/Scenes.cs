// The scenes and prefabs of the game, built in code in place of Unity's scene and prefab assets: just the objects,
// components and field wiring that the scripts of each scene use, under the names the code looks up.
using System.Linq;
using GameDataEditor;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Nothing is built here; each delegate is only stored with EngineLoop under a scene name or
    /// prefab path. The Cargo paths are the same strings City passes to Resources.Load, so both
    /// sides must be renamed together.
    /// </summary>
    public static void Register()
    {
        EngineLoop.RegisterScene("Cover", Cover);
        // Help gets its controller and an inactive HelpPanel whose UITween tweenName is Help.
        EngineLoop.RegisterScene("Help", () => { Add<HelpCtrl>("Help"); Panel("Help", null, false); });
        EngineLoop.RegisterScene("Loading", () => Add<Loading>("Loading"));
        // These two scenes register a builder that adds no objects, so loading either one creates
        // nothing from this class.
        EngineLoop.RegisterScene("LevelSelect", () => { });
        EngineLoop.RegisterScene("SceneSelect", () => { });
        EngineLoop.RegisterScene("Garage", Garage);
        EngineLoop.RegisterScene("City", City);
        EngineLoop.RegisterScene("Demo", Demo);
        EngineLoop.RegisterPrefab("MessageBox", MessageBoxPrefab);
        // Prefab factories return the root GameObject, so helpers that return a component are
        // unwrapped with .gameObject.
        EngineLoop.RegisterPrefab("Unibill", () => Add<UnibillDemo>("Unibill").gameObject);
        // Callers pass cargo type 3 for the ruin car and 4 for normal cargo; City's own cargo uses
        // 1 and 2.
        EngineLoop.RegisterPrefab("Cargo/RuinCar", () => Cargo("RuinCar", null, 3).gameObject);
        EngineLoop.RegisterPrefab("Cargo/Normal", () => Cargo("NormalCargo", null, 4).gameObject);
        for (int i = 1; i <= 3; i++)
        {
            // Copying i into n gives each lambda its own value. A for-loop variable is one shared
            // variable, so capturing i directly would make every factory call Level(4) once the
            // loop has ended.
            int n = i;
            EngineLoop.RegisterPrefab("Level/Level" + n, () => Level(n));
        }
    }

    static GameObject Obj(string name, Transform parent = null, bool active = true)
    {
        GameObject go = new GameObject(name);
        // With worldPositionStays false, the new object keeps its local values under the parent. A
        // null parent leaves it at the scene root.
        go.transform.SetParent(parent, false);
        // The active state is set before the caller adds any component, so an object made with
        // active false already has that state when its components arrive.
        go.SetActive(active);
        return go;
    }

    static T Add<T>(string name, Transform parent = null, bool active = true) where T : Component
    {
        // Returns the component, not the object; callers reach the object through .gameObject or
        // .transform.
        return Obj(name, parent, active).AddComponent<T>();
    }

    /// <summary>A panel that UITween shows and hides by name.</summary>
    static GameObject Panel(string tweenName, Transform parent, bool active)
    {
        // Example: Panel("Setting", null, false) makes an inactive root object SettingPanel whose
        // tweenName is Setting.
        GameObject go = Obj(tweenName + "Panel", parent, active);
        go.AddComponent<UITween>().tweenName = tweenName;
        return go;
    }

    static void Set(object target, string field, object value)
    {
        // Only non-public instance fields found on the target's runtime type are reached. A public
        // field, a private field declared on a base class, or a misspelt name makes GetField
        // return null, and SetValue then throws.
        target.GetType().GetField(field, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(target, value);
    }

    static void Cover()
    {
        Cover cover = Add<Cover>("Cover");
        cover.sound = Add<Toggle>("SoundToggle");
        cover.music = Add<Toggle>("MusicToggle");
        // The toggles' change events are wired here, so changing SoundToggle or MusicToggle
        // reaches OnSound or OnMusic on the Cover component.
        cover.sound.onValueChanged.AddListener(cover.OnSound);
        cover.music.onValueChanged.AddListener(cover.OnMusic);
        // Both panels start inactive as CoverPanel and SettingPanel, with tweenNames Cover and
        // Setting.
        Panel("Cover", null, false);
        Panel("Setting", null, false);
        Add<ExitGame>("ExitGame");
    }

    static void Garage()
    {
        // One ShowBus prefab is registered for each Car record in the game data, named by that
        // record's toshow value. This happens before the Garage component is created.
        foreach (string key in Main.Sington().GetKeysBySchema("Car"))
        {
            GDECarData car;
            GDEDataManager.DataDictionary.TryGetCustom(key, out car);
            string show = car.toshow;
            // show is declared inside the loop body, so each factory captures its own name and
            // builds an empty object with that name.
            EngineLoop.RegisterPrefab("ShowBus/" + show, () => new GameObject(show));
        }
        Garage g = Add<Garage>("Garage");
        g.busSpace = Obj("BusSpace").transform;
        g.ccamera = Obj("Camera").transform;
        g.rightButton = Obj("RightButton");
        g.leftButton = Obj("LeftButton");
        g.carNeedMoney = Add<Text>("CarNeedMoneyText");
        // This text is not assigned to any Garage field; it exists in the scene only under its
        // name.
        Add<Text>("CarNeedRealMoneyText");
        g.paints = ItemList("Paints", ItemBuyButton.ItemType.paint);
        g.wheels = ItemList("Wheels", ItemBuyButton.ItemType.wheel);
        g.borads = ItemList("Boards", ItemBuyButton.ItemType.board);
        g.speedLevel = Add<Slider>("SpeedLevel");
        g.speedMaxLevel = Add<Slider>("SpeedMaxLevel");
        g.handlLevel = Add<Slider>("HandlLevel");
        g.handlMaxLevel = Add<Slider>("HandlMaxLevel");
        g.upDateNeedMoney = Add<Text>("UpDateNeedMoneyText");
        g.fullDateNeedMoney = Add<Text>("FullDateNeedMoneyText");
        // All nine panels are root objects, and each starts active except CarLockPanel.
        foreach (string p in new[] { "CarLock", "UpgradeButton", "OnlyMoney", "UpgradeBoard", "PaintBanner", "WheelBanner", "UpgradePanel", "PaintButton", "WheelButton" })
            Panel(p, null, p != "CarLock");

        // DailyBonus starts inactive. It is handed to Garage as g.daily further down, and its Day
        // items are its children.
        DailyBonusCtrl daily = Add<DailyBonusCtrl>("DailyBonus", null, false);
        // The item count is read from daily.days as the new component holds it. Example: for Day3
        // the loop makes Day3Label, Day3Image, Day3Money and Day3Got, and sets coins to 300.
        daily.list = Enumerable.Range(1, daily.days).Select(i =>
        {
            GameObject go = Obj("Day" + i, daily.transform);
            go.AddComponent<Animator>();
            DayItem day = go.AddComponent<DayItem>();
            day.day = Add<Text>("Day" + i + "Label", go.transform);
            day.image = Add<Image>("Day" + i + "Image", go.transform);
            day.money = Add<Text>("Day" + i + "Money", go.transform);
            day.hasImage = Add<Image>("Day" + i + "Got", go.transform);
            // The Got image starts disabled.
            day.hasImage.enabled = false;
            day.coins = 100 * i;
            day.sound = new AudioClip();
            return day;
        }).ToArray();
        daily.closeButton = Obj("CloseButton", daily.transform);
        g.daily = daily.gameObject;

        Coins coins = Add<Coins>("Coins");
        // The Coins text sits on the same object as the Coins component.
        coins.text = coins.gameObject.AddComponent<Text>();
        // In Garage the control picker is a root object; City puts its own picker inside the Pause
        // panel.
        Picker(null);
        Add<VideoAdHandler>("VideoAdHandler");
        Add<ShowAdOnLoad>("ShowAdOnLoad");
    }

    /// <summary>The control picker (keyId "vehicle") with a mark for each of the three controls.</summary>
    static void Picker(Transform parent)
    {
        CtrlChoose choose = Add<CtrlChoose>("CtrlChoose", parent);
        // CtrlYes1 to CtrlYes3 become children of the picker, at indexes 0 to 2 of yess.
        choose.yess = Enumerable.Range(1, 3).Select(i => Obj("CtrlYes" + i, choose.transform)).ToArray();
    }

    static ItemListCtrl ItemList(string name, ItemBuyButton.ItemType type)
    {
        ItemListCtrl list = Add<ItemListCtrl>(name);
        // Example: ItemList("Paints", ...) makes Paints with children PaintsPlane (holding a
        // RectTransform) and PaintsCell, and the cell holds Color, Lock and NeedMoney.
        list.plane = Obj(name + "Plane", list.transform).AddComponent<RectTransform>();
        GameObject cell = Obj(name + "Cell", list.transform);
        ItemBuyButton button = cell.AddComponent<ItemBuyButton>();
        button.type = type;
        button.button = cell.AddComponent<Image>();
        button.paintColor = Add<Image>("Color", cell.transform);
        button.carlock = Add<Image>("Lock", cell.transform);
        button.needmoney = Add<Text>("NeedMoney", cell.transform);
        // The single cell, with its button image, paintColor image, lock image and price text, is
        // handed over as copyobj and stays under the list.
        list.copyobj = cell;
        return list;
    }

    static Cargocontrol Cargo(string name, Transform parent, int type)
    {
        // With a null parent the cargo is a root object; City passes the crane disc as parent for
        // the crane's cargo.
        Cargocontrol cargo = Add<Cargocontrol>(name, parent);
        cargo.cargoType = type;
        // Every cargo made here has size 2 by 1 by 4 and one BoxCollider on its own object.
        cargo.cargoSize = new Vector3(2, 1, 4);
        cargo.gameObject.AddComponent<BoxCollider>();
        CargoRandomSkin skin = cargo.gameObject.AddComponent<CargoRandomSkin>();
        skin.targetCargoMeshFilter = cargo.gameObject.AddComponent<MeshFilter>();
        skin.targetCargoRenderer = cargo.gameObject.AddComponent<MeshRenderer>();
        // The skin gets two named meshes, three named materials and an empty cargoMeshFilters
        // array.
        skin.cargoMeshes = new[] { new Mesh { name = "Box" }, new Mesh { name = "Barrel" } };
        skin.cargoMaterials = new[] { new Material { name = "Red" }, new Material { name = "Blue" }, new Material { name = "Green" } };
        skin.cargoMeshFilters = new MeshFilter[0];
        return cargo;
    }

    static VehicleType Vehicle(string name, Vector3 at)
    {
        GameObject go = Obj(name);
        go.transform.position = at;
        go.AddComponent<Rigidbody>();
        go.AddComponent<BoxCollider>();
        go.AddComponent<RCCCarControllerV2>();
        VehicleType vehicle = go.AddComponent<VehicleType>();
        // targetVehicle points back at the vehicle's own object. City uses this helper for
        // CraneTruck at the origin and Car at x 10.
        vehicle.targetVehicle = go;
        return vehicle;
    }

    static BusStop Stop(string name, Transform parent, Vector3 at, int people, bool active)
    {
        BusStop stop = Add<BusStop>(name, parent, active);
        stop.transform.position = at;
        stop.gameObject.AddComponent<BoxCollider>();
        // There are two walk points: Walk1 at the stop's own position and Walk2 two units ahead on
        // its local z axis. BusStop hands this array to each person.
        stop.walkPoints = new[] { Obj(name + "Walk1", stop.transform).transform, Obj(name + "Walk2", stop.transform).transform };
        stop.walkPoints[1].localPosition = new Vector3(0, 0, 2);
        // With people 0 the range is empty and the stop gets no people, which BusStop treats as
        // the final point.
        stop.people = Enumerable.Range(1, people).Select(i =>
        {
            DancePeople person = Obj(name + "Person" + i, stop.transform).AddComponent<DancePeople>();
            person.gameObject.AddComponent<Animator>();
            // Person i stands at local x of -2 - i, so Person1 is at -3 and Person2 at -4, in a
            // line beside the stop.
            person.transform.localPosition = new Vector3(-2 - i, 0, 0);
            return person;
        }).ToArray();
        return stop;
    }

    static void City()
    {
        VehicleType truck = Vehicle("CraneTruck", Vector3.zero);
        truck.canControl = true;
        // The chain runs CraneTruck, Crane, CraneRoot, Disc. CenterTrigger sits beside the disc
        // under CraneRoot, and CraneCargo (type 1) is both the disc's child and its currentCargo.
        CraneControl crane = Add<CraneControl>("Crane", truck.transform);
        crane.craneRootItem = Obj("CraneRoot", crane.transform).transform;
        Add<ParkAreaCenterTrigger>("CenterTrigger", crane.craneRootItem);
        crane.disc = Add<CraneDisc>("Disc", crane.craneRootItem);
        crane.disc.currentCargo = Cargo("CraneCargo", crane.disc.transform, 1);
        // This link must exist before any level is built, because Mission reads the crane's cargo
        // through truck.targetCrane.
        truck.targetCrane = crane;
        for (int i = 1; i <= 3; i++)
        {
            // Zone1 to Zone3 each get one lock with an unlockRotation of 90 degrees about y, plus
            // their own mission root. Only Zone3 is given cargo (TruckCargo, type 2); the other
            // two are passed null.
            CargoZoneInVehicle zone = Add<CargoZoneInVehicle>("Zone" + i, truck.transform);
            ContainLock zoneLock = Add<ContainLock>("Zone" + i + "Lock", zone.transform);
            zoneLock.unlockRotation = new Vector3(0, 90, 0);
            zone.containLocks = new[] { zoneLock };
            zone.missionPositionRoot = Obj("Zone" + i + "Root", zone.transform).transform;
            zone.SetCargo(i == 3 ? Cargo("TruckCargo", null, 2) : null);
        }
        GoodTriger bed = Add<GoodTriger>("TruckBed", truck.transform);
        bed.gameObject.AddComponent<BoxCollider>();
        // Good1 to Good3 are BoxCollider objects placed directly under the truck, not under
        // TruckBed.
        bed.goods = Enumerable.Range(1, 3).Select(i => Add<BoxCollider>("Good" + i, truck.transform).gameObject).ToArray();
        CargoZoneInVehicleRandom random = Add<CargoZoneInVehicleRandom>("CargoYard");
        random.gameObject.AddComponent<Rigidbody>();
        // These loads use the Cargo prefab paths registered in Register.
        random.ruinCarPrefab = Resources.Load<Cargocontrol>("Cargo/RuinCar");
        random.normalCargoPrefab = Resources.Load<Cargocontrol>("Cargo/Normal");
        random.ruinCarZoneArray = new[] { Add<CargoZoneInVehicle>("YardZone1", random.transform), Add<CargoZoneInVehicle>("YardZone2", random.transform) };
        // The normal zone array ends with a null entry, which the loop below filters out.
        random.normalCargoZoneArray = new[] { Add<CargoZoneInVehicle>("YardZone3", random.transform), Add<CargoZoneInVehicle>("YardZone4", random.transform), null };
        foreach (CargoZoneInVehicle zone in random.ruinCarZoneArray.Concat(random.normalCargoZoneArray).Where(z => z != null))
        {
            // Yard zones get no locks and serve as their own mission roots.
            zone.containLocks = new ContainLock[0];
            zone.missionPositionRoot = zone.transform;
        }

        VehicleType car = Vehicle("Car", new Vector3(10, 0, 0));
        car.gameObject.AddComponent<VehicleController>();
        // WaterSurround is a root BoxCollider that carries CityScene.
        Add<BoxCollider>("WaterSurround").gameObject.AddComponent<CityScene>();

        // The rule gets the truck as player and current vehicle, both vehicles' RCC controllers,
        // the crane, the camera pieces and traffic, and its missionCount is 1.
        CarParkGameRule rule = Add<CarParkGameRule>("GameRule");
        rule.player = truck.gameObject;
        rule.currentVehicleType = truck;
        rule.userCraneTruck = truck.GetComponent<RCCCarControllerV2>();
        rule.userCar = car.GetComponent<RCCCarControllerV2>();
        rule.userCraneTruckCrane = crane;
        rule.followCamera = Add<SmoothFollow>("MainCamera");
        rule.followCamera.target = truck.transform;
        rule.followCameraCull = Add<CameraCullByDistanceWithLayer>("CameraCull", rule.followCamera.transform);
        rule.cameraList = Add<VehicleTypeCameraList>("CameraList");
        // Cameras are named by strings: three for vehicles and two for the crane, with cull
        // distances of 100 and 300.
        rule.cameraList.vehicleCameras = new[] { "Camera1", "Camera2", "Camera3" };
        rule.cameraList.craneCameras = new[] { "Crane1", "Crane2" };
        rule.cameraList.cullDistances = new[] { 100f, 300f };
        rule.frafficCtrlCenter = Add<TrafficCtrlCenter>("Traffic");
        rule.missionCount = 1;
        // UI is built last, after the rule's other fields are set, and receives this rule as its
        // gameRule.
        rule.uiCtrl = UI(rule);

        GameObject boatObject = Obj("Boat");
        // The boat starts at y -0.5 and z 50, with MovementSpeed 0.
        boatObject.transform.position = new Vector3(0, -0.5f, 50);
        boatObject.AddComponent<Rigidbody>();
        DW_BoatController boat = boatObject.AddComponent<DW_BoatController>();
        boat.motosound = boatObject.AddComponent<AudioSource>();
        boat.waterWaveTrail = new[] { Add<ParticleSystem>("BoatTrail1", boat.transform), Add<ParticleSystem>("BoatTrail2", boat.transform) };
        boat.waterWaveBack = Add<ParticleSystem>("BoatWaveBack", boat.transform);
        boat.fireDusts = new[] { Add<ParticleEmitter>("BoatDust", boat.transform) };
        boat.startLiftLimit = new Vector2(2, 1);
        boat.MovementSpeed = 0;

        GoUpTriger ride = Add<GoUpTriger>("RideTrigger");
        ride.gameObject.AddComponent<BoxCollider>();
        // RideTrigger refers to Car, not to the truck.
        ride.car = car.gameObject;
        Add<MeshRenderer>("ColorDoor").gameObject.AddComponent<ColorDoor>();
        LampCull lamp = Add<MeshRenderer>("Lamp").gameObject.AddComponent<LampCull>();
        // The lamp's light is a Projector on a child object.
        lamp.light = Add<Projector>("LampLight", lamp.transform);
    }

    static CarParkUICtrl UI(CarParkGameRule rule)
    {
        CarParkUICtrl ui = Add<CarParkUICtrl>("UI");
        Transform t = ui.transform;
        ui.gameRule = rule;
        ui.gameTimeText = Add<Text>("TimeText", t);
        ui.bestTime = Add<Text>("BestTimeText", t);
        ui.goodText = Add<Text>("GoodText", t);
        // infoText is the Text on the inactive ShowInfoPanel.
        ui.infoText = Panel("ShowInfo", t, false).AddComponent<Text>();
        ui.pause = Panel("Pause", t, false);
        // City's control picker sits inside the inactive PausePanel.
        Picker(ui.pause.transform);
        ui.fail = Panel("Fail", t, false);
        // The lower-case name gives winPanel with tweenName win; the bonus texts and star panels
        // below are its children.
        ui.win = Panel("win", t, false);
        ui.starBonue = Add<Text>("StarBonus", ui.win.transform);
        ui.timeBonus = Add<Text>("TimeBonus", ui.win.transform);
        ui.totalBonus = Add<Text>("TotalBonus", ui.win.transform);
        ui.starInfo = Add<Text>("StarInfo", ui.win.transform);
        ui.timeInfo = Add<Text>("TimeInfo", ui.win.transform);
        // Star1Panel to Star3Panel, winOverPanel and winOverButtonPanel start inactive under
        // winPanel, while the three BestStar panels sit directly under UI.
        foreach (string p in new[] { "Star1", "Star2", "Star3", "winOver", "winOverButton" }) Panel(p, ui.win.transform, false);
        foreach (string p in new[] { "BestStar1", "BestStar2", "BestStar3" }) Panel(p, t, false);
        // DoorPanel is the only panel of this UI that starts active.
        Panel("Door", t, true);
        ui.blackmask = Obj("BlackMask", t);
        ui.ctrls = Enumerable.Range(1, 3).Select(i => Obj("Ctrl" + i, t)).ToArray();
        return ui;
    }

    /// <summary>Level 1 loads the crane's cargo onto the truck; level 2 takes the truck's cargo off, then sets the
    /// crane's cargo down on the truck; level 3 is the city's bus route, its stops and final point its own.</summary>
    static GameObject Level(int n)
    {
        GameObject root = new GameObject("Level" + n);
        // CraneTruck is looked up by name, so these level prefabs need the City scene's truck to
        // exist when they are built.
        VehicleType truck = GameObject.Find("CraneTruck").GetComponent<VehicleType>();
        if (n == 3)
        {
            // Level 3 has no mission nodes. BusStop1 is at x 20 with two people, and FinalPoint is
            // at x 40 with none and starts inactive.
            Stop("BusStop1", root.transform, new Vector3(20, 0, 0), 2, true);
            Stop("FinalPoint", root.transform, new Vector3(40, 0, 0), 0, false);
            // The rule's finalPoint becomes the FinalPoint child of whichever level object wakes,
            // found by name.
            root.AddComponent<Wake>().awake = level => CarParkGameRule.Instance.finalPoint = level.transform.Find("FinalPoint").gameObject;
            return root;
        }
        // Level 1 makes Mission1 with unload true. Level 2 makes Mission2 with unload false and
        // chains Mission2Load, with unload true, after it.
        CargoAreaMissionNode node = Mission(n.ToString(), root.transform, truck, n == 1);
        // Only the first node of each level is marked firstNode; Mission2Load is reached only
        // through nextNodes.
        node.firstNode = true;
        if (n == 2) node.nextNodes = new MissionNode[] { Mission("2Load", root.transform, truck, true) };
        return root;
    }

    /// <summary>A cargo step at a truck zone: unload sets the crane's cargo down there, else the zone's cargo is taken off.</summary>
    static CargoAreaMissionNode Mission(string name, Transform parent, VehicleType truck, bool unload)
    {
        CargoAreaMissionNode node = Add<CargoAreaMissionNode>("Mission" + name, parent);
        node.inVehicleArea = true;
        node.unloadToCargoArea = unload;
        node.targetVehileType = truck;
        // Each node's ParkArea is a child object with a BoxCollider and serves as its own center.
        node.parkAre = Add<ParkArea>("ParkArea" + name, node.transform);
        node.parkAre.center = node.parkAre.transform;
        node.parkAre.gameObject.AddComponent<BoxCollider>();
        ConnectCargoToDisc connect = node.parkAre.gameObject.AddComponent<ConnectCargoToDisc>();
        // Only unload steps get a targetCargo: the crane disc's currentCargo, which City sets when
        // it builds the crane.
        if (unload) connect.targetCargo = truck.targetCrane.disc.currentCargo;
        return node;
    }

    /// <summary>Stands in for the scene's reference to what a level prefab brings: hands the live copy on as it wakes.</summary>
    class Wake : MonoBehaviour
    {
        public System.Action<GameObject> awake;
        void Awake() { awake(gameObject); }
    }

    static GameObject MessageBoxPrefab()
    {
        MessageBox box = Add<MessageBox>("MessageBox");
        // MessageBox keeps its parts in non-public fields, so they are written through Set.
        Set(box, "messageText", Add<Text>("Message", box.transform));
        foreach (string b in new[] { "ok", "yes", "no", "cancel" })
        {
            // The first letter is upper-cased and the rest appended: ok gives OkButton, stored in
            // okButton, with its text in okButtonText.
            Button button = Add<Button>(char.ToUpper(b[0]) + b.Substring(1) + "Button", box.transform);
            Set(box, b + "Button", button);
            // cancel gets a button but no text field.
            if (b != "cancel") Set(box, b + "ButtonText", button.gameObject.AddComponent<Text>());
        }
        return box.gameObject;
    }

    /// <summary>The SDK's demo and test pieces: ads, purchases, push, rate and share buttons, the message box demo.</summary>
    static void Demo()
    {
        ZallalinDemoScene demo = Add<ZallalinDemoScene>("DemoScene");
        demo.coverSceneName = "Cover";
        demo.gameScenName = "City";
        demo.dot = Obj("Dot").AddComponent<RectTransform>();
        demo.levelInputField = Add<InputField>("LevelInput");
        demo.levelIndexInputField = Add<InputField>("LevelIndexInput");
        demo.timeScaleText = Add<Text>("TimeScaleText");
        Add<MessageBoxDemo>("MessageBoxDemo");
        WatchUnityVideoAdItem video = Add<WatchUnityVideoAdItem>("VideoAdItem");
        video.testInfoText = Add<Text>("VideoTestInfo", video.transform);
        video.defaultVideoReadyInfo = Add<Text>("DefaultVideoReady", video.transform);
        video.rewardVideoReadyInfo = Add<Text>("RewardVideoReady", video.transform);
        GameObject house = Obj("HouseAd");
        house.AddComponent<Image>();
        house.AddComponent<houseadnew>().showCount = new[] { 1, 2 };
        Add<ZallalinItemShowCtrl>("ItemShow").showCount = new[] { 1, 2 };
        Add<RestorePurchaseButton>("RestoreButton");
        Add<RatemeButton>("RateButton");
        Add<TwitterButton>("TwitterButton");
        Add<FaceBookButton>("FacebookButton");
        Add<MoreGameButton>("MoreGameButton");
        Add<ButtonSound>("ButtonSound").click = new AudioClip();
        Add<NativeGCMListener>("PushListener");
        Add<NativeNotificationListener>("NotificationListener");
        Add<AdmobAdListener>("AdmobAdListener");
        Add<AdmobAdAgent>("AdmobAdAgent");
        Add<ZallalinAdMob>("AdMob");
        Add<ZallalinAdMobBanner>("Banner");
        // VideoAdHandler and ShowAdOnLoad are added here as they are in Garage.
        Add<VideoAdHandler>("VideoAdHandler");
        Add<ShowAdOnLoad>("ShowAdOnLoad");
        Add<DemoGUI>("DemoGUI");
    }

    /// <summary>The water asset's demo menu: a subclass draws it while visible.</summary>
    class DemoGUI : DW_DemoGUI
    {
        void OnGUI()
        {
            // visible comes from DW_DemoGUI. While it is true, the label is drawn at the top-left
            // corner, 200 by 20 pixels.
            if (visible) GUI.Label(new Rect(0, 0, 200, 20), "Water demo menu");
        }
    }
}
