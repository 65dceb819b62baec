// Stand-in for Unity's Android bridge (AndroidJavaObject, AndroidJavaClass, AndroidJavaRunnable). The game's Java
// plug-in is a device-side ad and platform SDK: its calls are printed and do nothing else.
namespace UnityEngine
{
    public delegate void AndroidJavaRunnable();

    public class AndroidJavaObject
    {
        readonly string className;

        public AndroidJavaObject(string className, params object[] args) { this.className = className; }

        /// <summary>"currentActivity" gives the activity; other fields are not known here.</summary>
        public T GetStatic<T>(string fieldName)
        {
            return fieldName == "currentActivity" ? (T)(object)new AndroidJavaObject(className + ".currentActivity") : default(T);
        }

        public void Call(string methodName, params object[] args)
        {
            if (methodName == "runOnUiThread" && args.Length == 1 && args[0] is AndroidJavaRunnable run) run();
            else Print(methodName, args);
        }

        public void CallStatic(string methodName, params object[] args) { Print(methodName, args); }

        void Print(string methodName, object[] args) { Debug.Log("[Android] " + className + "." + methodName + "(" + string.Join(", ", args) + ")"); }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
