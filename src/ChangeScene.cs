using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class ChangeScene
{
    /// <summary>
    /// Loads the scene after a transition of that many seconds (unscaled time).
    /// </summary>
    public static void StartChange(string scene, float seconds)
    {
        Debug.Log("ChangeScene " + scene + " in " + seconds + "s");
        DOVirtual.DelayedCall(seconds, () => SceneManager.LoadScene(scene));
    }
}
