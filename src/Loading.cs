using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// LoadScene shows the loading scene; its Loading component then loads the remembered scene.
/// </summary>
public class Loading : MonoBehaviour
{
    static string nextScene;

    public static void LoadScene(string scene, string loadingScene)
    {
        Debug.Log("Loading " + scene);
        nextScene = scene;
        SceneManager.LoadScene(loadingScene);
    }

    void Start()
    {
        SceneManager.LoadScene(nextScene);
    }
}
