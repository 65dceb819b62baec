/*
 * Loads the City scene at a chosen level and checks the CarParkGameRule flow: the clock and
 * best-time labels, win payouts and stars, each way to fail, pause, the end-of-level buttons,
 * vehicle and camera switching, cargo zones and the scenery scripts. Triggers and messages are
 * called by name with "send", naming the other object as the argument; "wait" advances game time,
 * and "axis" and "key" set input. City writes nowlevel before the load so the scene builds that
 * level, then waits half a second for its start-up.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests
{
    /// <summary>
    /// nowlevel must be set before "load City"; the half-second wait lets the level finish starting
    /// before tests change its clock.
    /// </summary>
    static CarParkGameRule City(int level = 1)
    {
        Game.Start();
        Game.User.nowlevel = level;
        Game.Run("load City", "wait 0.5");
        return Game.Get<CarParkGameRule>("GameRule");
    }

    static bool On(string name) { return Game.Object(name).activeSelf; }
    static string Text(string name) { return Game.Get<Text>(name).text; }
    /// <summary>
    /// Looked up on every read, so it always names the truck of the scene loaded now.
    /// </summary>
    static VehicleType Truck { get { return Game.Get<VehicleType>("CraneTruck"); } }

    [Fact]
    public void StartLoadsLevelTimeMusicLabelsAndControls()
    {
        Game.Start("City");
        Game.Run("wait 1");
        Assert.NotNull(Game.Object("Level1"));
        Assert.Equal("01:58", Text("TimeText"));
        Assert.Equal("01:30", Text("BestTimeText"));
        Assert.Contains("start playlist InGame", Game.Log);
        Assert.NotNull(GameObject.Find("MyTT")); // the level's Update makes the overlay
        Assert.True(On("Ctrl1"));
        // The control scheme chosen in Garage carries into the next City load: Ctrl3 shows and
        // Ctrl1 hides.
        Game.Run("load Garage", "send CtrlChoose Choose3", "load City");
        Assert.True(On("Ctrl3") && !On("Ctrl1"));
    }

    [Fact]
    public void TimerLabelAndBestTimeStepThroughTheStarTimes()
    {
        CarParkGameRule rule = City();
        // 125.9 s shows as 02:05, so seconds are cut, not rounded (125 s is 2 min 5 s), and 0.05 s
        // later the label is unchanged.
        rule.time = 125.9f;
        Game.Run("wait 0.05");
        Assert.Equal("02:05", Text("TimeText"));
        Assert.False(On("BestStar1Panel"));
        string[] labels = { "01:00", "00:30", "00:30" };
        for (int i = 0; i < 3; i++)
        {
            // Times 89, 59 and 29 each turn on one more BestStar panel; the label shows the next
            // target, 01:00 then 00:30, and stays 00:30 at the top star.
            rule.time = 89 - 30 * i;
            Game.Run("wait 0.1");
            Assert.True(On("BestStar" + (i + 1) + "Panel"));
            if (i < 2) Assert.False(On("BestStar" + (i + 2) + "Panel"));
            Assert.Equal(labels[i], Text("BestTimeText"));
        }
    }

    [Fact]
    public void WinPaysUnlocksNextLevelAndShowsTheButtons()
    {
        CarParkGameRule rule = City();
        // CraneCargo entering ParkArea1 wins level 1; the wait lets the summary appear. The time
        // bonus is twice the seconds left, cut, e.g. 100.7 s gives 201; three stars pay 300, money
        // rises by both, and level 2 unlocks.
        Game.Run("send ParkArea1 OnTriggerEnter CraneCargo", "wait 5");
        int timeBonus = (int)(rule.time * 2);
        Assert.True(On("winPanel") && On("Star3Panel") && On("winOverButtonPanel"));
        Assert.Equal("300", Text("StarBonus"));
        Assert.Equal((300 + timeBonus).ToString(), Text("TotalBonus"));
        Assert.Equal(1300 + timeBonus, Game.User.money);
        Assert.True(Main.Sington().GetNowLevelData(2).isunlcok);
        Assert.Contains("[Rateme] level 1 complete", Game.Log);
    }

    [Theory]
    [InlineData(70, 1, 2, 100)]
    [InlineData(100, 3, 3, 0)]
    [InlineData(20, 0, 0, 0)]
    [InlineData(0.5f, 0, 0, 0)]
    public void WinStarsByTimeLeftBonusOnlyBeyondTheBestAndTimeBonus(float time, int best, int stars, int starBonus)
    {
        // Stars pay 100 each only beyond the stored best: 70 s gives 2 stars over best 1, so 100;
        // 100 s gives 3 over best 3, so 0; 20 and 0.5 s give none. The stored best ends at the
        // larger of the two.
        CarParkGameRule rule = City();
        Main.Sington().GetNowLevelData(1).nowStars = best;
        rule.time = time;
        Game.Run("send ParkArea1 OnTriggerEnter CraneCargo", "wait 5");
        int timeBonus = (int)(rule.time * 2);
        Assert.False(On("FailPanel")); // the clock stops at the win, so it cannot time out before the summary
        Assert.Equal(stars, new[] { 1, 2, 3 }.Count(i => On("Star" + i + "Panel")));
        Assert.Equal(starBonus + "", Text("StarBonus"));
        Assert.Equal(timeBonus + "", Text("TimeBonus"));
        Assert.Equal(1000 + starBonus + timeBonus, Game.User.money);
        Assert.Equal(System.Math.Max(stars, best), Main.Sington().GetNowLevelData(1).nowStars);
    }

    [Fact]
    public void TimeRunningOutFails()
    {
        // Half a second left and two seconds of waiting run the clock out; the fail sets timeScale
        // to 0.
        City().time = 0.5f;
        Game.Run("wait 2");
        Assert.Equal("超时!", Text("ShowInfoPanel"));
        Assert.True(On("FailPanel"));
        Assert.Equal(0, Time.timeScale);
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void AllCargoLostFailsUnlessAGoodComesBackWithinTheSecond(bool comesBack)
    {
        // The car and all three goods leave the bed, so the counter reads 0/3; a good coming back
        // after 0.5 s restores 1/3 and no fail follows.
        CarParkGameRule rule = City();
        Game.Run("send TruckBed OnTriggerExit Car", "send TruckBed OnTriggerExit Good1", "send TruckBed OnTriggerExit Good2",
            "send TruckBed OnTriggerExit Good3", "wait 0.5");
        Assert.Equal("0/3", Text("GoodText"));
        if (comesBack) Game.Run("send TruckBed OnTriggerEnter Good2");
        Game.Run("wait 3");
        Assert.Equal(!comesBack, On("FailPanel"));
        Assert.Equal(!comesBack, rule.isFail);
        Assert.Equal(comesBack ? "1/3" : "0/3", Text("GoodText"));
        if (!comesBack) Assert.Equal("货物全部丢失!", Text("ShowInfoPanel"));
    }

    [Fact]
    public void CrashIntoTheWaterFailsButNotUnderCraneControl()
    {
        CarParkGameRule rule = City();
        // The truck under crane control and the car hitting the water both leave the level
        // running; only the driven truck crashes, switching to the Dead camera, taking control
        // away and showing the fail panel after the wait.
        Game.Run("send GameRule ChangeVehicle CraneTruck true 0", "send WaterSurround OnTriggerEnter CraneTruck");
        Assert.False(rule.isFail);
        Game.Run("send GameRule ChangeVehicle CraneTruck false 0", "send WaterSurround OnTriggerEnter Car");
        Assert.False(rule.isFail);
        Game.Run("send WaterSurround OnTriggerEnter CraneTruck");
        Assert.Equal("Dead", rule.followCamera.cameraName);
        Assert.False(Truck.canControl);
        Game.Run("wait 5.5");
        Assert.Equal("你撞车了!", Text("ShowInfoPanel"));
        Assert.True(On("FailPanel"));
    }

    [Fact]
    public void PauseStopsTheClockResumeHidesItRefusedWithoutControl()
    {
        // Level 3 is used for its bus stop. While paused rule.time does not move; after hiding it
        // runs again. Once the truck at BusStop1 loses control, ShowPause is refused and timeScale
        // stays 1.
        CarParkGameRule rule = City(3);
        Game.Run("send GameRule ShowPause");
        float time = rule.time;
        Game.Run("wait 1");
        Assert.True(On("PausePanel"));
        Assert.Equal(time, rule.time);
        Game.Run("send GameRule HidePause", "wait 1.1");
        Assert.False(On("PausePanel"));
        Assert.True(rule.time < time);
        Game.Run("send BusStop1 OnTriggerEnter CraneTruck", "send GameRule ShowPause");
        Assert.False(On("PausePanel"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void PauseReopenedWithinASecondStaysShown()
    {
        City();
        // Reopening half a second after hiding must leave the panel shown a second later.
        Game.Run("send GameRule ShowPause", "send GameRule HidePause", "wait 0.5", "send GameRule ShowPause", "wait 1");
        Assert.True(On("PausePanel"));
    }

    [Theory]
    [InlineData(1, "OnMenu", "City", "Cover", 1)]
    [InlineData(1, "OnLevelSelect", "City", "Garage", 1)]
    [InlineData(1, "OnReset", "City", "City", 1)]
    [InlineData(1, "OnNextLevel", "City", "Garage", 2)]
    [InlineData(1, "OnNextLevel", "Harbour", "SceneSelect", 1)]
    [InlineData(3, "OnNextLevel", "City", "Cover", 3)]
    public void MenuLevelSelectRetryNextLevel(int level, string button, string nowScene, string scene, int nextLevel)
    {
        // OnNextLevel goes to Garage and raises the level from City, to SceneSelect with the level
        // kept from Harbour, and to Cover from level 3, which has no next level. The last lines
        // load City again and check its clock runs, so no button leaves the game paused.
        City(level);
        Game.User.nowScene = nowScene;
        if (level == 1) Game.Run("send ParkArea1 OnTriggerEnter CraneCargo", "wait 5"); // a win stops the clock
        Game.Run("send GameRule " + button, "wait 0.1");
        Assert.Equal(scene, Application.loadedLevelName);
        Assert.Equal(nextLevel, Game.User.nowlevel);
        Game.Run("load City", "wait 0.5");
        float time = Game.Get<CarParkGameRule>("GameRule").time;
        Game.Run("wait 1");
        Assert.True(Game.Get<CarParkGameRule>("GameRule").time < time); // the next level's clock runs
    }

    [Fact]
    public void ChangeVehicleAndCameras()
    {
        CarParkGameRule rule = City();
        VehicleType car = Game.Get<VehicleType>("Car");
        // A null vehicle logs an error and keeps the current one; the car then gets control, the
        // camera and traffic target, and CameraNextChange moves to Camera2. The crane switch waits
        // out its 0.5 s delay before the camera follows the crane, and the water collider turns
        // off.
        Game.Run("send GameRule ChangeVehicle null false 0", "send GameRule ChangeVehicle Car false 0", "send GameRule CameraNextChange");
        Assert.Contains("Can not find Target Vehicle", Game.Log);
        Assert.Same(car, rule.currentVehicleType);
        Assert.True(car.canControl && !Truck.canControl);
        Assert.Same(car.transform, rule.followCamera.target);
        Assert.Same(car.transform, rule.frafficCtrlCenter.playerTarget);
        Assert.Equal("Camera2", rule.followCamera.cameraName);
        Game.Run("send GameRule ChangeVehicle CraneTruck true 0.5");
        Assert.Same(car.transform, rule.followCamera.target);
        Game.Run("wait 0.6", "send GameRule CameraNextChange");
        Assert.Same(Game.Object("Crane").transform, rule.followCamera.target);
        Assert.True(Truck.targetCrane.canControl && !Truck.canControl && !car.canControl);
        Assert.False(Game.Get<Collider>("WaterSurround").enabled);
        Assert.Equal("Crane2", rule.followCamera.cameraName);
    }

    [Fact]
    public void BusStopBoardsPeopleThenTheFinalPointWinsTheLastLevel()
    {
        // Only the truck at BusStop1 starts boarding: it loses control and the camera goes to
        // Camera2; after 4 s the passengers are gone, control and Camera1 return and FinalPoint
        // appears.
        CarParkGameRule rule = City(3);
        Game.Run("send BusStop1 OnTriggerEnter Car", "send BusStop1 OnTriggerEnter CraneTruck");
        Assert.Equal("Camera2", rule.followCamera.cameraName);
        Assert.False(Truck.canControl);
        Game.Run("wait 4");
        Assert.False(On("BusStop1Person1") || On("BusStop1Person2"));
        Assert.True(Truck.canControl && On("FinalPoint"));
        Assert.Equal("Camera1", rule.followCamera.cameraName);
        Game.Run("send FinalPoint OnTriggerEnter CraneTruck", "wait 5");
        // the last level has no next level, yet pays and shows the win buttons
        Assert.True(On("winOverButtonPanel"));
        Assert.Equal(1900 + (int)(rule.time * 2), Game.User.money);
    }

    /// <summary>
    /// The mission marker's grandparent carries the zone component.
    /// </summary>
    static CargoZoneInVehicle ZoneOf(string mission) { return Game.Object(mission).transform.parent.parent.GetComponent<CargoZoneInVehicle>(); }

    [Fact]
    public void CargoLevelTakesTheTruckCargoOffThenSetsTheCraneCargoDown_LocksFollow()
    {
        // On level 2, CraneCargo leaves the full zone loaded; TruckCargo in ParkArea2 empties it
        // and turns its lock 90 degrees about y without completing. The empty zone ignores
        // TruckCargo, takes CraneCargo, sets its lock back to identity and completes the mission.
        City(2);
        CargoZoneInVehicle full = ZoneOf("Mission2");
        Assert.False(full.IsEmpty);
        Game.Run("send ParkArea2 OnTriggerEnter CraneCargo", "send ParkArea2Load OnTriggerEnter CraneCargo", "wait 0.2");
        Assert.False(full.IsEmpty);
        Game.Run("send ParkArea2 OnTriggerEnter TruckCargo", "wait 0.2");
        Assert.True(full.IsEmpty);
        Assert.True(full.containLocks[0].transform.localRotation == Quaternion.Euler(0, 90, 0));
        Assert.DoesNotContain("CarParkGameRule  MissionComplete", Game.Log);
        CargoZoneInVehicle empty = ZoneOf("Mission2Load");
        Assert.True(empty.IsEmpty);
        Game.Run("send ParkArea2Load OnTriggerEnter TruckCargo", "wait 0.2");
        Assert.True(empty.IsEmpty);
        Game.Run("send ParkArea2Load OnTriggerEnter CraneCargo", "wait 0.2");
        Assert.Same(Game.Get<Cargocontrol>("CraneCargo"), empty.currentCargo);
        Assert.True(empty.containLocks[0].transform.localRotation == Quaternion.identity);
        Assert.Contains("CarParkGameRule  MissionComplete", Game.Log);
    }

    [Fact]
    public void TruckZonesArePickedInRotation()
    {
        // With the last argument false, picks alternate between the zone holding Mission1 and one
        // other; with the second argument false the pick is Zone3; with the default last argument
        // twenty picks land on exactly two names; the car has no zones, so null.
        City();
        string first = Game.Object("Mission1").transform.parent.parent.name;
        string[] picks = Enumerable.Range(0, 3).Select(i => CargoZoneInVehicle.GetTargetTruckCargoZone(Truck, true, false).name).ToArray();
        Assert.NotEqual(first, picks[0]);
        Assert.Equal(new[] { picks[0], first, picks[0] }, picks);
        Assert.Equal("Zone3", CargoZoneInVehicle.GetTargetTruckCargoZone(Truck, false, false).name);
        Assert.Equal(2, Enumerable.Range(0, 20).Select(i => CargoZoneInVehicle.GetTargetTruckCargoZone(Truck, true).name).Distinct().Count());
        Assert.Null(CargoZoneInVehicle.GetTargetTruckCargoZone(Game.Get<VehicleType>("Car"), true, false));
    }

    [Fact]
    public void RandomCargoFillsChosenZonesWithRandomSkins()
    {
        City();
        CargoZoneInVehicleRandom yard = Game.Get<CargoZoneInVehicleRandom>("CargoYard");
        // With 5 and 1, every ruin car zone gets cargo type 3, one normal zone is filled and five
        // skins exist, each applying its chosen mesh and material indexes.
        Game.Run("send CargoYard CreateRandomCargo 5 1", "wait 0.1");
        Assert.All(yard.ruinCarZoneArray, z => Assert.Equal(3, z.currentCargo.cargoType));
        Assert.Equal(1, yard.normalCargoZoneArray.Count(z => z != null && z.currentCargo != null));
        CargoRandomSkin[] skins = Object.FindObjectsOfType<CargoRandomSkin>();
        Assert.Equal(5, skins.Length);
        foreach (CargoRandomSkin s in skins)
        {
            Assert.Same(s.cargoMeshes[s.meshIndex], s.targetCargoMeshFilter.sharedMesh);
            Assert.Same(s.cargoMaterials[s.materialIndex], s.targetCargoRenderer.sharedMaterial);
        }
    }

    [Fact]
    public void RideBoardsAndLeavesTheCar()
    {
        // Throttle alone leaves the car still until V boards it; after 1.1 s it is usable, has
        // moved forward and the ride sound played. C leaves, and the ride trigger tracks enter and
        // exit.
        City();
        VehicleController car = Game.Get<VehicleController>("Car");
        Game.Run("axis Vertical 1", "wait 0.5");
        Assert.Equal(0, car.transform.position.z);
        Game.Run("key V", "wait 1.1");
        Assert.True(car.isCanUse && car.transform.position.z > 0);
        Assert.Contains("play sound Ride", Game.Log);
        Game.Run("key C", "wait 1.1");
        Assert.False(car.isCanUse);
        GoUpTriger ride = Game.Get<GoUpTriger>("RideTrigger");
        Game.Run("send RideTrigger OnTriggerEnter Car");
        Assert.True(ride.havePeople);
        Game.Run("send RideTrigger OnTriggerExit Car");
        Assert.False(ride.havePeople);
    }

    [Fact]
    public void BoatFollowsTheAxes()
    {
        // Throttle and steer give speed, forward velocity, yaw, engine sound and trail; Jump with
        // no throttle brakes to 0 within 2 s; reverse gives negative speed and the back wave. A 60
        // degree tilt rights below 45 degrees within 0.05 s.
        City();
        DW_BoatController boat = Game.Get<DW_BoatController>("Boat");
        Game.Run("axis Vertical 1", "axis Horizontal 1", "wait 1");
        Assert.True(boat.MovementSpeed > 1 && boat.Rigid.velocity.z > 0 && boat.Rigid.angularVelocity.y > 0);
        Assert.True(boat.motosound.pitch > 0 && boat.motosound.volume > 0);
        Assert.True(boat.waterWaveTrail[0].emissionRate > 0);
        Game.Run("axis Vertical 0", "axis Jump 1", "wait 2");
        Assert.Equal(0, boat.MovementSpeed);
        Game.Run("axis Jump 0", "axis Vertical -1", "wait 1");
        Assert.True(boat.MovementSpeed < 0 && boat.waterWaveBack.isPlaying);
        boat.transform.rotation = Quaternion.Euler(60, 0, 0);
        Game.Run("wait 0.05");
        Assert.True(Vector3.Angle(boat.transform.up, Vector3.up) < 45);
        boat.motosound = null; // a boat without engine sound still runs
        Game.Run("axis Vertical 1", "wait 0.5", "axis Vertical 0", "wait 0.5");
        Assert.DoesNotContain("Error:", Game.Log);
    }

    [Fact]
    public void SceneryDancersColorDoorAndLamp()
    {
        // Level 3 puts the dancers in the scene; they start "dance" at different points. The door
        // is red at 0.25 s and green at 0.55 s, counting the first wait, and the lamp's projector
        // follows its visibility.
        Game.Start();
        Game.User.nowlevel = 3;
        Game.Run("load City", "wait 0.05");
        Animator dancer = Game.Get<Animator>("BusStop1Person1");
        Assert.Equal("dance", dancer.lastState);
        Assert.NotEqual(dancer.normalizedTime, Game.Get<Animator>("BusStop1Person2").normalizedTime);
        Material door = Game.Get<Renderer>("ColorDoor").material;
        Game.Run("wait 0.2");
        Assert.True(door.color.r > 0.4f && door.color.g < 0.1f);
        Game.Run("wait 0.3");
        Assert.True(door.color.g > 0.4f && door.color.r < 0.1f);
        Projector light = Game.Get<Projector>("LampLight");
        Assert.False(light.enabled);
        Game.Run("send Lamp OnBecameVisible");
        Assert.True(light.enabled);
        Game.Run("send Lamp OnBecameInvisible");
        Assert.False(light.enabled);
    }
}
