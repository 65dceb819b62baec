/*
 * Represents a cargo slot on a vehicle that is either empty or holds a Cargocontrol, and its
 * ContainLocks follow that empty state. A zone belongs to a vehicle through its parent Rigidbody
 * or through a parent Joint's connected body. The static GetTargetTruckCargoZone picks a random
 * matching zone from a shared list filled by a scene search. Setting IsEmpty, directly or through
 * SetCargo, pushes the state to the locks. Update, which also runs in edit mode, pushes it again
 * when the field changed some other way, such as in the inspector.
 */
using System.Collections.Generic;


using UnityEngine;





[ExecuteInEditMode]
public class CargoZoneInVehicle : MonoBehaviour {

    public Rigidbody parentRigid;
    public Joint fouJoint;
    public Cargocontrol currentCargo;
    public ContainLock[] containLocks;
    [SerializeField]
    private bool _isEmpty = true;
    /// <summary>
    /// The last state pushed to the locks; a mismatch in Update triggers a refresh.
    /// </summary>
    bool pre_State;
    public Transform missionPositionRoot;

    public bool IsEmpty { get { return _isEmpty; } set { ToggleZoneState(value); } }

    /// <summary>
    /// Shared by all zones and kept between calls unless initList is true. The order matters
    /// because each pick is moved to the end.
    /// </summary>
    public static List<CargoZoneInVehicle> truckCargoZoneList = new List<CargoZoneInVehicle>();

    public static CargoZoneInVehicle GetTargetTruckCargoZone(VehicleType targetVehilce,bool unloadToCargoArea,bool initList =true)
    {
        if (targetVehilce == null)
        {
            return null;
        }
        CargoZoneInVehicle zone = null;
        if (initList)
        {
            // Clearing forces a full scene rescan below.
            truckCargoZoneList.Clear();
        }
        // Walks backwards so that RemoveAt skips no entries; destroyed zones compare equal to null
        // here.
        for (int i = truckCargoZoneList.Count - 1; i >= 0; i--)
        {
            if (truckCargoZoneList[i] == null)
            {
                truckCargoZoneList.RemoveAt(i);
            }
        }
        if (truckCargoZoneList.Count == 0)
        {
            // Rebuilt only when empty, so zones created later are found only after a clear or once
            // the list runs empty.
            truckCargoZoneList.AddRange(GameObject.FindObjectsOfType<CargoZoneInVehicle>());
        }
        List<CargoZoneInVehicle> tryGetZoneList = new List<CargoZoneInVehicle>();
        for (int i=0;i<truckCargoZoneList.Count;i++)
        {
            if(truckCargoZoneList[i].IsTargetZone(targetVehilce, unloadToCargoArea))
            {
                tryGetZoneList.Add(truckCargoZoneList[i]);
            }
        }
        // A picked zone is moved to the end. With the list kept and more than one match, dropping
        // the last one keeps the previous pick out of this draw.
        if (!initList && tryGetZoneList.Count > 1)
        {
            tryGetZoneList.RemoveAt(tryGetZoneList.Count - 1);
        }
        if (tryGetZoneList.Count > 0)
        {
            // Same modulo pick as elsewhere; with 2 matches, a draw of 137 gives index 1.
            zone = tryGetZoneList[Random.Range(0,tryGetZoneList.Count*100)%tryGetZoneList.Count];
            truckCargoZoneList.Remove(zone);
            truckCargoZoneList.Add(zone);
        }
        return zone;
    }
    void Start () {
        // Cached once, and IsTargetZone compares against these.
        this.parentRigid = this.transform.GetComponentInParent<Rigidbody>();
        this.fouJoint = this.gameObject.GetComponentInParent<Joint>();
    }

    void Update() {
        if (this.IsEmpty != pre_State)
        {
            // The self-assignment runs ToggleZoneState, which updates the locks and pre_State.
            this.IsEmpty = this.IsEmpty;
        }
    }

    public void ToggleZoneState(bool flag)
    {
        this._isEmpty = flag;
        this.FreshZoneState();
    }

    [ContextMenu("FreshZoneState")]
    public void FreshZoneState()
    {
        this.pre_State = this.IsEmpty;
        for (int i=0;i<this.containLocks.Length;i++)
        {
            if (this.containLocks[i] != null)
            {
                // Each lock gets the zone's empty flag, and null entries are skipped.
                this.containLocks[i].ToggleLockState(this.IsEmpty);
            }
        }
    }

    public bool IsTargetZone(VehicleType targetVehilce,bool emptyFlag)
    {
        if (this.IsEmpty != emptyFlag)
        {
            return false;
        }
        // Matches when the zone rides on the vehicle's own Rigidbody or on a joint attached to it.
        if (parentRigid == targetVehilce.Rigid || (fouJoint != null && fouJoint.connectedBody == targetVehilce.Rigid))
        {
            return true;
        }
        return false;
    }

    public void SetCargo(Cargocontrol targetCargo)
    {
        this.currentCargo = targetCargo;
        // IsEmpty is set before reparenting, so the locks follow the new state. With null, only
        // the reference is cleared and the old cargo object stays where it is.
        this.IsEmpty = this.currentCargo == null; 
        if(this.currentCargo != null)
        {
            // Zeroing the local pose seats the cargo at the zone's mission root.
            this.currentCargo.transform.SetParent(missionPositionRoot);
            this.currentCargo.transform.localPosition = Vector3.zero;
            this.currentCargo.transform.localRotation = Quaternion.identity;
        }
    }
}
