using UnityEngine;

/// <summary>
/// Names a UI panel; the static calls show or hide every panel of a name, hidden ones included.
/// </summary>
public class UITween : MonoBehaviour
{
    public string tweenName;

    public static void ShowTween(string name)
    {
        SetShown(name, true);
    }

    public static void HideTween(string name)
    {
        SetShown(name, false);
    }

    public static void SetTweenHide(string name)
    {
        SetShown(name, false);
    }

    static void SetShown(string name, bool show)
    {
        foreach (UITween tween in Resources.FindObjectsOfTypeAll<UITween>())
        {
            if (tween.tweenName == name)
            {
                tween.gameObject.SetActive(show);
            }
        }
    }
}
