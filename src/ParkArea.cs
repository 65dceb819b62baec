using UnityEngine;

/// <summary>
/// Sets succeed when cargo of targetParkType enters; shown afresh for each mission step.
/// </summary>
public class ParkArea : MonoBehaviour
{
    public Transform center;
    public int targetParkType;
    public bool succeed;

    void OnEnable()
    {
        succeed = false;
    }

    void OnTriggerEnter(Collider other)
    {
        Cargocontrol cargo = other.GetComponentInParent<Cargocontrol>();
        if (cargo != null && cargo.cargoType == targetParkType)
        {
            succeed = true;
        }
    }
}
