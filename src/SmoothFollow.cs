/*
 * ChangeCameraByName takes the last View whose name matches and keeps the current View when none
 * matches. Update then sets the camera's position and facing from target every frame, with no
 * smoothing.
 */
using UnityEngine;

/// <summary>
/// The follow camera: stays behind and above target by the distance and height of the named view.
/// </summary>
public class SmoothFollow : MonoBehaviour
{
    [System.Serializable]
    public class View
    {
        public string name;
        public float distance = 10;
        public float height = 5;
    }

    public Transform target;
    public string cameraName;
    public View[] views = new View[0];

    /// <summary>
    /// The defaults of 10 and 5 apply until a name matches.
    /// </summary>
    View view = new View();

    public void ChangeCameraByName(string name, bool immediately)
    {
        Debug.Log("SmoothFollow camera " + name);
        cameraName = name;
        foreach (View v in views)
        {
            if (v.name == name)
            {
                view = v;
            }
        }
        if (immediately)
        {
            // Places the camera now instead of waiting for the next frame.
            Update();
        }
    }

    void Update()
    {
        if (target == null)
        {
            return;
        }
        transform.position = target.position - target.forward * view.distance + Vector3.up * view.height;
        transform.forward = target.position - transform.position;
    }
}
