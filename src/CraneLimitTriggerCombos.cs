/*
 * An empty component, adding neither fields nor behaviour to its GameObject.
 */
using UnityEngine;

public class CraneLimitTriggerCombos : MonoBehaviour
{
}
