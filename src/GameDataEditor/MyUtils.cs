using UnityEngine;
using System;
using DG.Tweening;
using FluffyUnderware.Curvy;

#region tweens
public enum TransformProperties
{
    Position,
    Rotaition,
    Scale,
}
public enum TransformAdjustSpace
{
    World,
    Self,
    Local,
}
public enum TransformAdjustCalculation
{
    Addition,
    multiply,
}

public enum TweenRotationDirection
{
    Clockwise,
    CounterClockwise,
}


/// <summary>
/// Powers of two so directions can be combined with bitwise OR, although the enum has no Flags
/// attribute.
/// </summary>
public enum TweenDirection
{
    None = 0,
    Left = 1,
    Right = 2,
    Up = 4,
    Down = 8,
}
#endregion tweens
#region GradientDir
public enum GradientDir
{
    Vertical = 0,
    Horizontal,
    DiagonalLeftToRight,
    DiagonalRightToLeft,
}

public enum GradientMode
{
    Global,
    Local,
}
#endregion

#region BasicType
namespace GameDataEditor
{
    /// <summary>
    /// One bit per type so a mask can accept several types; Undefined (0) matches none.
    /// </summary>
    [Flags]
    public enum BasicFieldType
    {
        Undefined = 0,
        Bool = 1 << 0,
        Int = 1 << 1,
        Float = 1 << 2,
        String = 1 << 3,
        Vector2 = 1 << 4,
        Vector3 = 1 << 5,
        Vector4 = 1 << 6,
        Color = 1 << 7
    }
}
#endregion


#region PrefabEvolution_EditorHiddenMode

    namespace PrefabEvolution
    {
		public enum PrefabHideMode
		{
			Open,
			Closed
		}
    }

		public enum SplinePathCloneBuilderMode
		{
			CloneIndividual,
			CloneGroup
		}


#endregion PrefabEvolution_EditorHiddenMode

#region Enums for Custom Events

public interface ICustomEventReceiver
{
	/// <summary>
	/// check for values overlapping the range in CustomEventType
	/// </summary>
	void CheckForIllegalCustomEvents();
	
	/// <summary>
	/// custom events send a custom namea string and the origin of the event
	/// </summary>
	/// <param name="customEventName"></param>
	/// <param name="originPoint"></param>
	void ReceiveEvent(string customEventName, Vector3 originPoint);
	
	/// <summary>
	/// can the receiver subscribe and receive this named event?
	/// </summary>
	/// <param name="customEventName"></param>
	/// <returns></returns>
	bool SubscribesToEvent(string customEventName);
	
	/// <summary>
	/// registers the receiver for the events it subscribed to
	/// </summary>
	/// 
	void RegisterReceiver();

    /// <summary>
    /// unregister the receiver for the events it subscribed to
    /// </summary>
    /// 
    void UnregisterReceiver();
	
};


namespace JointItems
{
    /// <summary>
    /// Selects the time source used when stepping updates.
    /// </summary>
    public enum UpdateType
    {
        Normal, // Default mode, stop with timeScale = 0f and makes use of deltaTime and fixedDeltaTime respectively
        IgnoreTimeScale, // React to timeScale = 0f and manually calculates the deltaTime (useful for pause menus)
        Fixed // Makes use of fixedDeltaTime. Suggested to not use it, but is an option anyway
    }
}

#endregion Enums for Custom Events
