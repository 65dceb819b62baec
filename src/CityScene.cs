/*
 * Turns its own collider off and on as the HideCityWaterSroundCollider and
 * ShowCityWaterSroundCollider notifications arrive, and posts OutSide when the game's current
 * vehicle enters it.
 */
using UnityEngine;

/// <summary>
/// Sits on the city's water-surround collider: the player's vehicle entering it is a crash.
/// </summary>
public class CityScene : MonoBehaviour
{
    /// <summary>
    /// Records the loaded scene's name as the user's nowScene.
    /// </summary>
    public static void CheckCityScene()
    {
        Main.Sington().GetUserData().nowScene = Application.loadedLevelName;
    }

    void Awake()
    {
        // Observers are added in Awake, so both notifications reach this object as soon as it
        // exists.
        NotificationCenter.DefaultCenter.AddObserver(this, "HideCityWaterSroundCollider");
        NotificationCenter.DefaultCenter.AddObserver(this, "ShowCityWaterSroundCollider");
    }

    void HideCityWaterSroundCollider(NotificationCenter.Notification note)
    {
        GetComponent<Collider>().enabled = false;
    }

    void ShowCityWaterSroundCollider(NotificationCenter.Notification note)
    {
        GetComponent<Collider>().enabled = true;
    }

    void OnTriggerEnter(Collider other)
    {
        VehicleType vehicle = other.GetComponentInParent<VehicleType>();
        // Other vehicles post nothing, for example Car while CraneTruck is current.
        if (vehicle != null && vehicle == CarParkGameRule.Instance.currentVehicleType)
        {
            NotificationCenter.DefaultCenter.PostNotification(this, "OutSide");
        }
    }
}
