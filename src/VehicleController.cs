/*
 * Each frame, the Vertical axis moves the object along its own forward axis and the Horizontal
 * axis changes its Y Euler angle, both scaled by frame time.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

/// <summary>
/// Drives the car from the input axes while isCanUse.
/// </summary>
public class VehicleController : MonoBehaviour
{
    public bool isCanUse;
    public float speed = 10;
    public float turnSpeed = 60;

    void Update()
    {
        if (!isCanUse)
        {
            return;
        }
        transform.Translate(0, 0, CrossPlatformInputManager.GetAxis("Vertical") * speed * Time.deltaTime);
        // For example, Horizontal 1 at turnSpeed 60 over a 0.05 s frame adds 3 degrees.
        transform.eulerAngles += new Vector3(0, CrossPlatformInputManager.GetAxis("Horizontal") * turnSpeed * Time.deltaTime, 0);
    }
}
