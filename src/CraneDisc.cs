/*
 * Stores one Cargocontrol reference and has no methods of its own.
 */
using UnityEngine;

public class CraneDisc : MonoBehaviour
{
    public Cargocontrol currentCargo;
}
