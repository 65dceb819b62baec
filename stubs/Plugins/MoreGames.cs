// Stand-in for the more-games plug-in and its Singleton base: prints the panel it shows and opens the publisher page.
using UnityEngine;
using UnityEngine.Events;

namespace ZenmerexGames.Common
{
    public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
    {
        static T instance;

        /// <summary>The live T, or a new one on a kept object named after T.</summary>
        public static T GetInstance()
        {
            if (instance == null) instance = FindObjectOfType<T>();
            if (instance == null)
            {
                GameObject go = new GameObject(typeof(T).Name);
                instance = go.AddComponent<T>();
                DontDestroyOnLoad(go);
            }
            return instance;
        }
    }
}

public class MoreGamesManager : ZenmerexGames.Common.Singleton<MoreGamesManager>
{
    public const string PublisherPage = "market://search?q=pub:Example";

    public UnityEvent ShowEventHandler = new UnityEvent();
    public UnityEvent CloseEventHandler = new UnityEvent();

    public void Show()
    {
        Debug.Log("[MoreGames] more-games panel shown");
        ShowEventHandler.Invoke();
    }

    public void Close()
    {
        Debug.Log("[MoreGames] more-games panel closed");
        CloseEventHandler.Invoke();
    }

    public void GoToPublisherPage() { Application.OpenURL(PublisherPage); }
}
