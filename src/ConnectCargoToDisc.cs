/*
 * Holds one Cargocontrol reference for other code and has no behaviour.
 */
using UnityEngine;

public class ConnectCargoToDisc : MonoBehaviour
{
    public Cargocontrol targetCargo;
}
