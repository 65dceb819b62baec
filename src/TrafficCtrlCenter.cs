/*
 * Holds one Transform, playerTarget, for other code; it has no behaviour.
 */
using UnityEngine;

public class TrafficCtrlCenter : MonoBehaviour
{
    public Transform playerTarget;
}
