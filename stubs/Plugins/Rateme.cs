// Stand-in for the rate-me plug-in: opens the store page, prints the rate dialog and records completed levels.
using System.Collections.Generic;
using UnityEngine;

namespace WelbeVel.Rateme
{
    public class RatemeHandler
    {
        public const string BundleId = "com.example.game";
        static RatemeHandler instance;

        public bool Shown { get; private set; }

        public static RatemeHandler GetInstance() { return instance ?? (instance = new RatemeHandler()); }

        public void ShowGamePage() { Application.OpenURL("market://details?id=" + BundleId); }

        public void ShowNow()
        {
            Shown = true;
            Debug.Log("[Rateme] rate dialog shown: rate " + BundleId + "?");
        }

        public void Reset()
        {
            Shown = false;
            Debug.Log("[Rateme] reset: the rate dialog may show again");
        }
    }

    public class RatemeLevelHandler
    {
        static RatemeLevelHandler instance;

        public readonly List<string> CompletedLevels = new List<string>();

        public static RatemeLevelHandler GetInstance() { return instance ?? (instance = new RatemeLevelHandler()); }

        public void CompleteLevel(string level, System.Action callback)
        {
            if (!CompletedLevels.Contains(level)) CompletedLevels.Add(level);
            Debug.Log("[Rateme] level " + level + " complete; completed levels: " + string.Join(",", CompletedLevels));
            if (callback != null) callback();
        }
    }
}

namespace ZenmerexGames.Rateme
{
    /// <summary>The same handler under its other name: GetInstance is the base's.</summary>
    public class RatemeLevelHandler : WelbeVel.Rateme.RatemeLevelHandler { }
}
