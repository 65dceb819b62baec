/*
 * Cargo data: a type number that park areas match, and a size whose z is its length and y its
 * height.
 */
using UnityEngine;

public class Cargocontrol : MonoBehaviour {

    public CraneLimitTriggerCombos triggerCombos;
    public int cargoType;
    [SerializeField]
    public Vector3 cargoSize = Vector3.zero;

    public float length { get { return cargoSize.z; } }
    public float height { get { return cargoSize.y; } }
}
