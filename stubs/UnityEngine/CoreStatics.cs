// Stand-in for the Unity engine's static services: Time, Input, Debug, Application, Screen, SystemInfo, PlayerPrefs,
// Resources, SceneManager, immediate-mode GUI, WaitForSeconds and TextAsset. Values only; no window, no device.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime, unscaledDeltaTime, time, unscaledTime;
        public static int frameCount;
    }

    public static class Input
    {
        public static Vector3 mousePosition;
        public static bool GetKeyDown(KeyCode key) { return EngineLoop.keys.Contains(key); }
        /// <summary>
        /// Gives the same answer as GetKeyDown, true while the key is in the pressed set, where
        /// Unity gives true only in the frame the key is let go.
        /// </summary>
        public static bool GetKeyUp(KeyCode key) { return EngineLoop.keys.Contains(key); }
        public static bool GetMouseButtonDown(int button) { return EngineLoop.keys.Contains(KeyCode.Mouse0 + button); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.WriteLine("Error: " + message); }
    }

    public static class Application
    {
        public static string loadedLevelName = string.Empty;
        public static bool isPlaying = true;
        /// <summary>
        /// A folder beside the program here, not the per-user folder Unity picks.
        /// </summary>
        public static string persistentDataPath = Path.Combine(AppContext.BaseDirectory, "save");
        public static string streamingAssetsPath { get { return Path.Combine(AppContext.BaseDirectory, "StreamingAssets"); } }

        public static void LoadLevel(string name) { SceneManagement.SceneManager.LoadScene(name); }
        public static void Quit() { Debug.Log("Application.Quit()"); EngineLoop.quitRequested = true; }
        /// <summary>
        /// Only logs the address; nothing is opened, unlike Unity.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("Application.OpenURL(" + url + ")"); }
    }

    public static class Screen
    {
        /// <summary>
        /// A fixed size until SetResolution is called, where Unity reports the real window.
        /// </summary>
        public static int width = 1920, height = 1080;
        public static void SetResolution(int w, int h, bool fullscreen) { width = w; height = h; }
    }

    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier { get { return Environment.MachineName.GetHashCode().ToString("x8"); } }
    }

    /// <summary>Kept in a file under Application.persistentDataPath, so values last between runs.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, string> values;
        static string loadedFrom;

        static string File { get { return Path.Combine(Application.persistentDataPath, "playerprefs.json"); } }
        static Dictionary<string, string> Values
        {
            get
            {
                if (values == null || loadedFrom != File)
                {
                    loadedFrom = File;
                    values = System.IO.File.Exists(File)
                        ? System.Text.Json.JsonSerializer.Deserialize<Dictionary<string, string>>(System.IO.File.ReadAllText(File))
                        : new Dictionary<string, string>();
                }
                return values;
            }
        }

        static string Get(string key, string type) { return Values.TryGetValue(key, out string v) && v.StartsWith(type) ? v.Substring(2) : null; }
        /// <summary>
        /// Every set writes the whole file at once, where Unity writes on Save or at quit.
        /// </summary>
        static void Set(string key, string type, string value) { Values[key] = type + value; Save(); }

        public static int GetInt(string key, int defaultValue = 0) { string v = Get(key, "i:"); return v == null ? defaultValue : int.Parse(v); }
        public static float GetFloat(string key, float defaultValue = 0) { string v = Get(key, "f:"); return v == null ? defaultValue : float.Parse(v, System.Globalization.CultureInfo.InvariantCulture); }
        public static string GetString(string key, string defaultValue = "") { return Get(key, "s:") ?? defaultValue; }
        public static void SetInt(string key, int value) { Set(key, "i:", value.ToString()); }
        public static void SetFloat(string key, float value) { Set(key, "f:", value.ToString("R", System.Globalization.CultureInfo.InvariantCulture)); }
        public static void SetString(string key, string value) { Set(key, "s:", value); }
        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static void DeleteAll() { Values.Clear(); Save(); }
        public static void Save()
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            System.IO.File.WriteAllText(File, System.Text.Json.JsonSerializer.Serialize(Values));
        }
    }

    public class TextAsset : Object
    {
        public string text { get; private set; }
        public TextAsset(string text) { this.text = text; }
    }

    /// <summary>Prefabs are built afresh by the player's registered builders at each load; text assets are read from the output's Resources/.</summary>
    public static class Resources
    {
        internal static Dictionary<string, Func<GameObject>> builders = new Dictionary<string, Func<GameObject>>();

        public static Object Load(string path) { return Load<Object>(path); }
        public static T Load<T>(string path) where T : Object
        {
            // Any path gives a fresh blank 1 by 1 sprite, even one with no asset, where Unity
            // gives null.
            if (typeof(T) == typeof(Sprite))
            {
                Sprite blank = Sprite.Create(new Texture2D(1, 1), new Rect(0, 0, 1, 1), new Vector2(0.5f, 0.5f));
                blank.name = path;
                return blank as T;
            }
            if (typeof(T) == typeof(TextAsset) || (typeof(T) == typeof(Object) && !builders.ContainsKey(path)))
            {
                string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
                return System.IO.File.Exists(file) ? new TextAsset(System.IO.File.ReadAllText(file)) { name = path } as T : null;
            }
            if (!builders.ContainsKey(path)) return null;
            GameObject prefab;
            // Each call runs the builder again and returns a new prefab, where Unity hands back
            // the same loaded asset each time.
            EngineLoop.buildingPrefab++;
            try { prefab = builders[path](); }
            finally { EngineLoop.buildingPrefab--; }
            return typeof(Component).IsAssignableFrom(typeof(T)) ? prefab.GetComponent(typeof(T)) as T : prefab as T;
        }

        /// <summary>Every scene object of that type, active or not.</summary>
        public static T[] FindObjectsOfTypeAll<T>() where T : Object { return EngineLoop.Find(typeof(T), true).Cast<T>().ToArray(); }
    }

    public sealed class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class GUIStyleState
    {
        public Color textColor;
        public Texture2D background;
    }

    public class GUIStyle
    {
        public TextAnchor alignment;
        public int fontSize;
        public GUIStyleState normal = new GUIStyleState();
    }

    /// <summary>Draws nothing: records what was drawn, and a button is pressed when the player clicks its label.</summary>
    public static class GUI
    {
        public static bool Button(Rect position, string text, GUIStyle style = null)
        {
            EngineLoop.guiDrawn.Add("[button] " + text.Replace("\r\n", " "));
            if (EngineLoop.guiClick == null || !text.StartsWith(EngineLoop.guiClick)) return false;
            EngineLoop.guiClick = null;
            return true;
        }
        public static void Label(Rect position, string text, GUIStyle style = null) { EngineLoop.guiDrawn.Add("[label] " + text); }
        public static string TextArea(Rect position, string text) { EngineLoop.guiDrawn.Add("[text] " + text); return text; }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Loads at the end of the frame, as Unity does.</summary>
        public static void LoadScene(string sceneName) { EngineLoop.pendingScene = sceneName; }
    }
}
