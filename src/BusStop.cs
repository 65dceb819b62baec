using UnityEngine;

/// <summary>
/// When the player's vehicle arrives, its people walk to the bus ("ParkComplete", then
/// "BusPeopleGoInOver" once all are in); a stop with no people is the final point.
/// </summary>
public class BusStop : MonoBehaviour
{
    public DancePeople[] people = new DancePeople[0];
    public Transform[] walkPoints = new Transform[0];

    bool arrived;
    bool allIn;

    void OnTriggerEnter(Collider other)
    {
        VehicleType vehicle = other.GetComponentInParent<VehicleType>();
        if (arrived || vehicle == null || vehicle != CarParkGameRule.Instance.currentVehicleType)
        {
            return;
        }
        arrived = true;
        if (people.Length == 0)
        {
            NotificationCenter.DefaultCenter.PostNotification(this, "MissionComplete");
            return;
        }
        NotificationCenter.DefaultCenter.PostNotification(this, "ParkComplete");
        foreach (DancePeople person in people)
        {
            person.WalkToTarget(walkPoints);
        }
    }

    void Update()
    {
        if (!arrived || allIn || people.Length == 0)
        {
            return;
        }
        // A person deactivates itself at the last walk point.
        foreach (DancePeople person in people)
        {
            if (person.gameObject.activeSelf)
            {
                return;
            }
        }
        allIn = true;
        NotificationCenter.DefaultCenter.PostNotification(this, "BusPeopleGoInOver");
    }
}
