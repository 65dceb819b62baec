/*
 * Base for components that ZallalinSDK notifies of refreshes, purchases and finished videos; each
 * hook is virtual and empty, so subclasses override only what they need.
 */
using UnityEngine;

public class ZallalinComponent : MonoBehaviour {

	public virtual void FreashData(){
        return;
    }

    public virtual void TwPostSucceeded()
    {
        return;
    }

    public virtual void FBPostSucceeded()
    {
        return;
    }

    public virtual void BuySucceeded()
    {
        return;
    }

    //Unity Video Completed
    public virtual void OnUnityVideoAdCompleted()
    {
        return;
    }

}
