using UnityEngine;

/// <summary>
/// The camera view names of the vehicle and of its crane: 0 gives the current view, 1 moves to the
/// next; it also hands the camera cull its distances.
/// </summary>
public class VehicleTypeCameraList : MonoBehaviour
{
    public string[] vehicleCameras = new string[0];
    public string[] craneCameras = new string[0];
    public float[] cullDistances = new float[0];

    string[] current;
    int index;

    public string GetCameraName(int i)
    {
        if (current == null)
        {
            current = vehicleCameras;
        }
        if (i == 1)
        {
            index = (index + 1) % current.Length;
        }
        return current[index];
    }

    public string GetCameraName(int i, VehicleType vehicle, bool crane)
    {
        string[] list = crane && vehicle.targetCrane != null ? craneCameras : vehicleCameras;
        if (list != current)
        {
            current = list;
            index = 0;
        }
        return GetCameraName(i);
    }

    public void CheckCameraCullConf(CameraCullByDistanceWithLayer cull)
    {
        if (cull != null)
        {
            cull.layerCullDistances = cullDistances;
        }
    }
}
