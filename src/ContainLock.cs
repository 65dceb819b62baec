/*
 * Turns a lock part between two local Euler rotations: unlockRotation while empty and lockRotation
 * otherwise. Setting IsEmpty applies the rotation at once. Update, which also runs in edit mode,
 * reapplies it when the field was changed some other way.
 */
using UnityEngine;

[ExecuteInEditMode]
public class ContainLock : MonoBehaviour {

    public Vector3 lockRotation;
    public Vector3 unlockRotation;
    [SerializeField]
    private bool _isEmpty = true;
    bool pre_State;

    public bool IsEmpty { get { return _isEmpty; } set {  ToggleLockState(value); } }

    void Start () {
	
	}

    void Update() {
        if (this.IsEmpty != pre_State)
        {
            this.IsEmpty = this.IsEmpty;
        }
    }
    public void ToggleLockState(bool flag)
    {
        this._isEmpty = flag;
        this.FreshZoneState();
    }

    [ContextMenu("FreshZoneState")]
    public void FreshZoneState()
    {
        // Recorded first so that Update stops re-triggering.
        this.pre_State = this.IsEmpty;
        Vector3 targetRotation = this.lockRotation;
        if (this.IsEmpty)
        {
            targetRotation = this.unlockRotation;
        }
        transform.localRotation = Quaternion.Euler(targetRotation);
    }
}
