/*
 * Fills vehicle cargo zones with newly created cargo at random. CreateRandomCargo runs one pass
 * for wreck zones and one for normal cargo zones. Each pass copies the zone array and drops nulls.
 * It then removes random entries until at most the requested count remain, spawns a prefab for
 * each remaining zone and stores it with SetCargo.
 */
using System.Collections.Generic;
using ExtensityMethodLibrary;
using UnityEngine;

public class CargoZoneInVehicleRandom : MonoBehaviour {
    public Cargocontrol ruinCarPrefab;
    public CargoZoneInVehicle[] ruinCarZoneArray;
    public Cargocontrol normalCargoPrefab;
    public CargoZoneInVehicle[] normalCargoZoneArray;

    /// <summary>
    /// Rebuilt on every call; holds the zones filled by the last run.
    /// </summary>
    public List<CargoZoneInVehicle> ruinCarzoneTargetList = new List<CargoZoneInVehicle>();
    public List<CargoZoneInVehicle> normalCargoZoneTargetList = new List<CargoZoneInVehicle>();

    public void CreateRandomCargo(int ruinCarCount, int cargoCount)
    {
        RandomCargoList(ref this.ruinCarzoneTargetList, this.ruinCarZoneArray, this.ruinCarPrefab, ruinCarCount);
        RandomCargoList(ref this.normalCargoZoneTargetList, this.normalCargoZoneArray, this.normalCargoPrefab, cargoCount);
    }

    List<CargoZoneInVehicle> RandomCargoList(ref List<CargoZoneInVehicle> zoneTargetList,CargoZoneInVehicle[] zoneArray,Cargocontrol cargoPrefab,int targetCount)
    {
        zoneTargetList.Clear();
        zoneTargetList.AddRange(zoneArray);
        ExtensityMethod.ClearNullItem(ref zoneTargetList);
        // A count above the number of zones uses every zone, and zero or less empties the list, so
        // nothing is spawned.
        while (zoneTargetList.Count > targetCount && zoneTargetList.Count > 0)
        {
            // With 4 zones, a draw of 321 removes index 1.
            int index = Random.Range(0, zoneTargetList.Count * 100) % zoneTargetList.Count;
            zoneTargetList.RemoveAt(index);
        }
        for (int i = 0; i < zoneTargetList.Count; i++)
        {
            // Created without a parent; SetCargo then reparents it under the zone's root.
            Cargocontrol cargo = GameObject.Instantiate(cargoPrefab);
            zoneTargetList[i].SetCargo(cargo);
        }
        return zoneTargetList;
    }
}
