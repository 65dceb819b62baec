/*
 * Holds an array of cull distances; the class defines no methods.
 */
using UnityEngine;

public class CameraCullByDistanceWithLayer : MonoBehaviour
{
    public float[] layerCullDistances;
}
