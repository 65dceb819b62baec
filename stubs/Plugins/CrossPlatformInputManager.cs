// Stand-in for Unity Standard Assets' cross-platform input: axis and button values that the player sets.
using System.Collections.Generic;

namespace UnityStandardAssets.CrossPlatformInput
{
    public static class CrossPlatformInputManager
    {
        static readonly Dictionary<string, float> values = new Dictionary<string, float>();

        public static float GetAxis(string name)
        {
            float v;
            values.TryGetValue(name, out v);
            return v;
        }

        public static bool GetButton(string name) { return GetAxis(name) != 0; }

        public static void SetAxisValue(string name, float value) { values[name] = value; }
    }
}
