/*
 * Runs one mission step in which a cargo must be set down in a park area. MissionInit resolves
 * connectCargo and hides the area. MissionStart can move the node onto a randomly picked cargo
 * zone of the target vehicle, then sets which cargo type the area accepts and shows it. Update
 * ends the mission once the area reports success, and MissionComplete writes the result back into
 * the zone and starts the next nodes. MissionInit must run before MissionStart, because the type
 * lookup relies on connectCargo.
 */
using UnityEngine;

public class CargoAreaMissionNode : MissionNode {

    public bool inVehicleArea;
    public VehicleType targetVehileType;
    /// <summary>
    /// True means cargo held by the crane disc is unloaded into an empty zone. False means cargo
    /// already sitting in an occupied zone is picked up, since the zone search matches on IsEmpty
    /// equal to this flag.
    /// </summary>
    public bool unloadToCargoArea;
    public ConnectCargoToDisc connectCargo;
    public CargoZoneInVehicle targetCargoZone; 
    public ParkArea parkAre ; 
    public ParkAreaCenterTrigger parkAreaCenterTrigger;
    public override void MissionInit()
    {
        
        Debug.Log("RandomCargoSkin  MissionInit");
        base.MissionInit();
        if (this.connectCargo == null)
        {
            // Falls back to the component on the park area object when none was assigned.
            this.connectCargo = this.parkAre.GetComponent<ConnectCargoToDisc>();
        }
        // Kept hidden until MissionStart has set the type the area accepts.
        this.parkAre.gameObject.SetActive(false);
    }

    public override void MissionStart()
    {
        Debug.Log("RandomCargoSkin  MissionStart");
        base.MissionStart();
        VehicleType vehileType = VehicleType.GetVehicle(this.targetVehileType, false);
        CarParkGameRule instance = CarParkGameRule.Instance;
        if (instance.currentVehicleType.targetCrane != null)
        {
            Debug.Log("RandomCargoSkin  MissionStart  instance.currentVehicleType.targetCrane != null");
            // A trigger found under the current crane replaces any trigger assigned in the
            // inspector.
            this.parkAreaCenterTrigger = instance.currentVehicleType.targetCrane.craneRootItem.GetComponentInChildren<ParkAreaCenterTrigger>();
        }
        if(this.parkAreaCenterTrigger != null)
        {
            Debug.Log("RandomCargoSkin  MissionStart  this.parkAreaCenterTrigger != null");
            this.parkAreaCenterTrigger.centerTrigger = this.parkAre.center;
        }
        if (this.inVehicleArea)
        {
            Debug.Log("RandomCargoSkin  MissionStart this.inVehicleArea");
            // Passing false keeps the shared zone list between calls, so with several matching
            // zones the zone picked last time is left out of this draw.
            this.targetCargoZone = CargoZoneInVehicle.GetTargetTruckCargoZone(vehileType, this.unloadToCargoArea, false);
            if (this.targetCargoZone == null)
            {
                Debug.LogError("Error : can not find target vehilce cargo area zone");
            }
            else
            {
                Debug.Log("RandomCargoSkin  MissionStart this.inVehicleArea22");
                // Parenting to the zone's root and zeroing the local pose puts the node exactly at
                // the zone's mission position.
                this.transform.SetParent(this.targetCargoZone.missionPositionRoot);
                this.transform.localRotation = Quaternion.identity;
                this.transform.localPosition = Vector3.zero; 
                if (!this.unloadToCargoArea)
                {
                    // Lifts the area onto the top of the cargo already in the zone; for example, a
                    // height of 2.5 raises it 2.5 units. That cargo also becomes the one
                    // connectCargo checks.
                    this.transform.position += Vector3.up * this.targetCargoZone.currentCargo.height;
                    this.connectCargo.targetCargo = targetCargoZone.currentCargo;
                }
            }
        }
        if (this.unloadToCargoArea)
        {
            Debug.Log("RandomCargoSkin  MissionStart unloadToCargoArea");
            this.parkAre.targetParkType = instance.currentVehicleType.targetCrane.disc.currentCargo.cargoType;
        }
        else
        {
            Debug.Log("RandomCargoSkin  MissionStart unloadToCargoArea222");
            // When loading outside a vehicle zone, this uses whatever targetCargo connectCargo
            // already held.
            this.parkAre.targetParkType = this.connectCargo.targetCargo.cargoType;
        }
        // Shown only after targetParkType is set, so the area never checks against a stale type.
        this.parkAre.gameObject.SetActive(true);
    }

    void Update () {
        // Polled every frame while the node is active, and the area is hidden right after
        // completion.
        if (this.isActive && this.parkAre.succeed)
        {
            this.MissionComplete();
            this.parkAre.gameObject.SetActive(false); 
        }
	}

    public override void MissionComplete()
    {
        Debug.Log("RandomCargoSkin  MissionComplete");
        MasterAudio.PlaySound("BodyConnect");
        base.MissionComplete();
        if(this.inVehicleArea&& this.targetCargoZone!=null)
        {
            // Unloading stores the delivered cargo in the zone, which reparents it and marks the
            // zone full. Loading stores null, so the zone reads empty again.
            this.targetCargoZone.SetCargo(!this.unloadToCargoArea? null:this.connectCargo.targetCargo);
        }
        this.StartNextNodes();
    }
}
