using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

/// <summary>
/// A vehicle's crane: while canControl the input axes move its root item; its disc holds the cargo.
/// </summary>
public class CraneControl : MonoBehaviour
{
    public bool canControl;
    public Transform craneRootItem;
    public CraneDisc disc;
    public float speed = 2;

    void Update()
    {
        if (!canControl)
        {
            return;
        }
        craneRootItem.Translate(CrossPlatformInputManager.GetAxis("Horizontal") * speed * Time.deltaTime, 0, CrossPlatformInputManager.GetAxis("Vertical") * speed * Time.deltaTime);
    }
}
