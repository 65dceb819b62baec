/*
 * ToggleVehicleType sets the vehicle and crane input flags together, while ToggleVehicleControl
 * only clears the crane's flag along with the vehicle's. ClosedAllVehicle clears both flags on
 * every active VehicleType, since FindObjectsOfType skips inactive objects. Rigid is fetched from
 * targetVehicle on first use, and CameraTarget picks the transform the camera follows.
 */
using UnityEngine;

/// <summary>
/// A drivable vehicle, with its crane if it has one.
/// </summary>
public class VehicleType : MonoBehaviour
{
    public bool canControl;
    public CraneControl targetCrane;
    public GameObject targetVehicle;

    Rigidbody rigid;
    public Rigidbody Rigid
    {
        get
        {
            // Unity's == treats a destroyed or absent Rigidbody as null, so it is fetched again;
            // it stays null when targetVehicle has none.
            if (rigid == null)
            {
                rigid = targetVehicle.GetComponent<Rigidbody>();
            }
            return rigid;
        }
    }

    /// <summary>
    /// The live vehicle for a reference (null if gone); activate also activates its GameObject.
    /// </summary>
    public static VehicleType GetVehicle(VehicleType vehicle, bool activate)
    {
        if (vehicle == null)
        {
            return null;
        }
        if (activate)
        {
            vehicle.gameObject.SetActive(true);
        }
        return vehicle;
    }

    public static void ClosedAllVehicle()
    {
        foreach (VehicleType vehicle in FindObjectsOfType<VehicleType>())
        {
            vehicle.ToggleVehicleType(false, false);
        }
    }

    public void ToggleVehicleControl(bool flag)
    {
        canControl = flag;
        if (!flag && targetCrane != null)
        {
            targetCrane.canControl = false;
        }
    }

    public void ToggleVehicleType(bool vehicle, bool crane)
    {
        canControl = vehicle;
        if (targetCrane != null)
        {
            targetCrane.canControl = crane;
        }
    }

    public Transform CameraTarget(bool crane)
    {
        // A crane request on a vehicle without a crane falls back to the vehicle.
        return crane && targetCrane != null ? targetCrane.transform : targetVehicle.transform;
    }
}
