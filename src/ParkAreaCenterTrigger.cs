/*
 * Holds one Transform, centerTrigger, for other code; it has no behaviour.
 */
using UnityEngine;

public class ParkAreaCenterTrigger : MonoBehaviour
{
    public Transform centerTrigger;
}
