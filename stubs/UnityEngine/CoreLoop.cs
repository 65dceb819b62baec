// Stand-in for the Unity engine's player loop: the message lifecycle, frames, Invoke, coroutines, scenes,
// Instantiate and Destroy. EngineLoop.Run is this stand-in's own entry: the player and the tests drive the game with it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal float resumeAt;
        internal int steppedFrame;
        internal bool finished;
    }

    public static class EngineLoop
    {
        internal class Invocation { public MonoBehaviour target; public string method; public float at, repeat; }

        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Invocation> invokes = new List<Invocation>();
        internal static List<Coroutine> coroutines = new List<Coroutine>();
        internal static List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
        internal static int buildingPrefab, loading;
        internal static HashSet<KeyCode> keys = new HashSet<KeyCode>();
        internal static string guiClick;
        static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static List<string> sceneOrder = new List<string>();
        internal static string pendingScene;
        static Dictionary<string, MethodInfo[]> methods = new Dictionary<string, MethodInfo[]>();

        /// <summary>Raised once a frame after Update and coroutines with (scaled, unscaled) delta time.</summary>
        public static event Action<float, float> Frame;

        /// <summary>What OnGUI drew in the last frame: labels and buttons.</summary>
        public static List<string> guiDrawn = new List<string>();
        public static bool quitRequested;

        public static void RegisterScene(string name, Action build) { scenes[name] = build; sceneOrder.Add(name); }
        public static void RegisterPrefab(string path, Func<GameObject> build) { Resources.builders[path] = build; }
        public static IEnumerable<GameObject> SceneObjects { get { return objects.ToList(); } }

        public static void PressKey(KeyCode key) { keys.Add(key); }
        public static void ClickGui(string label) { guiClick = label; }

        public static void LoadScene(string name) { pendingScene = name; Flush(); }
        public static void Broadcast(string message) { foreach (MonoBehaviour b in Behaviours().Where(Running)) Call(b, message, new object[0], false); }

        /// <summary>Runs frames of a fixed step (seconds, before the time scale).</summary>
        public static void Run(int frames, float step)
        {
            // Each frame here runs Start, Update, due Invokes, coroutines, the Frame event, OnGUI
            // and the end-of-frame destroys; Run itself sends neither FixedUpdate nor LateUpdate,
            // both of which Unity calls.
            for (int f = 0; f < frames; f++)
            {
                Time.unscaledDeltaTime = step;
                // No cap applies here, whereas Unity clamps deltaTime to Time.maximumDeltaTime.
                Time.deltaTime = step * Time.timeScale;
                Time.time += Time.deltaTime;
                Time.unscaledTime += step;
                Time.frameCount++;
                List<MonoBehaviour> live = Behaviours();
                foreach (MonoBehaviour b in live.Where(Running))
                {
                    if (!b.started && Running(b))
                    {
                        b.started = true;
                        if (Invoke(b, "Start", new object[0]) is IEnumerator routine) b.StartCoroutine(routine);
                    }
                }
                foreach (MonoBehaviour b in live) if (b.started && Running(b)) Call(b, "Update", new object[0], false);
                foreach (Invocation i in invokes.ToList())
                {
                    if (i.target == null) { invokes.Remove(i); continue; }
                    if (Time.time + 1e-5f < i.at) continue;
                    if (i.repeat < 0) invokes.Remove(i); else i.at += i.repeat;
                    Call(i.target, i.method, new object[0], false);
                }
                foreach (Coroutine co in coroutines.ToList()) if (co.owner == null || !co.owner.gameObject.activeInHierarchy) coroutines.Remove(co); else if (Ready(co)) Step(co);
                Frame?.Invoke(Time.deltaTime, step);
                guiDrawn.Clear();
                // OnGUI is called once a frame here; Unity calls it at least twice a frame, for
                // layout and repaint, and again for each input event.
                foreach (MonoBehaviour b in live) if (b.started && Running(b)) Call(b, "OnGUI", new object[0], false);
                guiClick = null;
                keys.Clear();
                Flush();
            }
        }

        /// <summary>Carries out the destroys that are due and a scene load that was asked for.</summary>
        public static void Flush()
        {
            DestroyDue();
            if (pendingScene == null) return;
            string name = pendingScene;
            pendingScene = null;
            if (!scenes.ContainsKey(name)) { Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings"); return; }
            foreach (GameObject go in objects.Where(o => o.transform.parent == null && !o.persistent).ToList()) DestroyNow(go);
            Application.loadedLevelName = name;
            loading++;
            try { scenes[name](); } finally { loading--; }
            foreach (GameObject go in objects.Where(o => o.transform.parent == null).ToList()) Refresh(go);
            foreach (MonoBehaviour b in Behaviours().Where(Running)) Call(b, "OnLevelWasLoaded", new object[] { sceneOrder.IndexOf(name) }, false);
            DestroyDue();
        }

        /// <summary>An object destroyed while its scene wakes up is gone before its Start.</summary>
        static void DestroyDue()
        {
            foreach (var d in destroyQueue.ToList())
            {
                if (d.Value > Time.time + 1e-5f) continue;
                destroyQueue.Remove(d);
                DestroyNow(d.Key);
            }
        }

        static List<MonoBehaviour> Behaviours() { return objects.ToList().SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList(); }
        static bool Running(MonoBehaviour b) { return !b.destroyed && b.awoken && b.enabled && b.gameObject.activeInHierarchy; }

        /// <summary>Sends Awake, OnEnable and OnDisable to the tree under go as its active state now asks.</summary>
        internal static void Refresh(GameObject go)
        {
            if (loading > 0 || go.prefab || go.destroyed) return;
            foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList())
            {
                if (b.destroyed) continue;
                if (go.activeInHierarchy && !b.awoken) { b.awoken = true; Call(b, "Awake", new object[0], false); }
                bool on = b.awoken && b.enabled && go.activeInHierarchy;
                if (on != b.enabledState) { b.enabledState = on; Call(b, on ? "OnEnable" : "OnDisable", new object[0], false); }
            }
            foreach (Transform ch in go.transform.children.ToList()) Refresh(ch.gameObject);
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject go)
            {
                foreach (Transform ch in go.transform.children.ToList()) DestroyNow(ch.gameObject);
                foreach (Component c in go.components.Where(c => !(c is Transform)).ToList()) DestroyNow(c);
                go.destroyed = go.transform.destroyed = true;
                objects.Remove(go);
                go.transform.parentTransform?.children.Remove(go.transform);
                return;
            }
            if (obj is Component comp)
            {
                if (comp is MonoBehaviour b)
                {
                    if (b.enabledState) { b.enabledState = false; Call(b, "OnDisable", new object[0], false); }
                    if (b.awoken) Call(b, "OnDestroy", new object[0], false);
                }
                // Unity refuses to destroy a Transform and logs an error; here destroying a
                // Transform destroys its whole GameObject.
                if (comp is Transform) { DestroyNow(comp.gameObject); return; }
                comp.gameObject.components.Remove(comp);
            }
            obj.destroyed = true;
        }

        internal static IEnumerable<Object> Find(Type type, bool includeInactive)
        {
            foreach (GameObject go in objects.ToList())
            {
                if (!includeInactive && !go.activeInHierarchy) continue;
                if (type.IsInstanceOfType(go)) yield return go;
                foreach (Component c in go.components.ToList()) if (type.IsInstanceOfType(c)) yield return c;
            }
        }

        internal static bool Ready(Coroutine co)
        {
            return Time.frameCount > co.steppedFrame && Time.time + 1e-5f >= co.resumeAt;
        }

        /// <summary>Runs a coroutine to its next yield and notes what it waits for.</summary>
        internal static void Step(Coroutine co)
        {
            co.steppedFrame = Time.frameCount;
            while (co.stack.Count > 0)
            {
                IEnumerator top = co.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Debug.LogError(e); more = false; co.stack.Clear(); }
                if (!more) { if (co.stack.Count > 0) co.stack.Pop(); continue; }
                object y = top.Current;
                if (y is IEnumerator nested) { co.stack.Push(nested); continue; }
                // Any other yielded value, a Coroutine included, resumes the routine on the next
                // frame, whereas Unity waits until a yielded Coroutine has finished.
                if (y is WaitForSeconds w) co.resumeAt = Time.time + w.seconds;
                return;
            }
            co.finished = true;
            coroutines.Remove(co);
        }

        static MethodInfo[] Methods(Type type, string name)
        {
            string key = type.FullName + ":" + name;
            if (!methods.TryGetValue(key, out MethodInfo[] found))
            {
                List<MethodInfo> list = new List<MethodInfo>();
                for (Type t = type; t != null && t != typeof(Object); t = t.BaseType)
                    list.AddRange(t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                        .Where(m => m.Name == name && !list.Any(l => l.GetBaseDefinition() == m.GetBaseDefinition())));
                methods[key] = found = list.ToArray();
            }
            return found;
        }

        /// <summary>Calls a message by name; a parameterless method is called even when an argument is given.</summary>
        internal static bool Call(object target, string name, object[] args, bool allowFewer)
        {
            MethodInfo[] found = Methods(target.GetType(), name);
            MethodInfo m = found.FirstOrDefault(x => x.GetParameters().Length == args.Length)
                ?? (allowFewer || args.Length > 0 ? found.FirstOrDefault(x => x.GetParameters().Length == 0) : null);
            if (m == null) return false;
            Invoke(target, m, m.GetParameters().Length == 0 ? new object[0] : args);
            return true;
        }

        static object Invoke(object target, string name, object[] args)
        {
            MethodInfo m = Methods(target.GetType(), name).FirstOrDefault(x => x.GetParameters().Length == args.Length);
            return m == null ? null : Invoke(target, m, args);
        }

        static object Invoke(object target, MethodInfo m, object[] args)
        {
            try { return m.Invoke(target, args); }
            catch (TargetInvocationException e) { Debug.LogError(e.InnerException); return null; }
        }

        /// <summary>Clones a hierarchy; references inside the clone that pointed into the original point into the clone.</summary>
        internal static Tuple<GameObject, Dictionary<object, object>> Clone(GameObject original)
        {
            Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            List<Component> pairs = new List<Component>();
            int wasBuilding = buildingPrefab;
            buildingPrefab = 0;
            loading++;
            GameObject root;
            try { root = CloneTree(original, null, map, pairs); root.name = original.name + "(Clone)"; }
            finally { loading--; buildingPrefab = wasBuilding; }
            foreach (Component from in pairs)
            {
                Component to = (Component)map[from];
                if (from is Behaviour fb) ((Behaviour)to).isEnabled = fb.isEnabled;
                bool engineType = from.GetType().Assembly == typeof(EngineLoop).Assembly;
                for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                {
                    foreach (FieldInfo f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                    {
                        // Public fields marked NonSerialized, and readonly fields, are copied
                        // here, though Unity's Instantiate copies neither.
                        if (!engineType && !f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
                        f.SetValue(to, Remap(f.GetValue(from), map));
                    }
                }
            }
            Refresh(root);
            return Tuple.Create(root, map);
        }

        static GameObject CloneTree(GameObject from, Transform parent, Dictionary<object, object> map, List<Component> pairs)
        {
            GameObject to = new GameObject(from.name) { active = from.active };
            if (from.transform is RectTransform) to.AddComponent<RectTransform>();
            to.transform.SetParent(parent, false);
            to.transform.localPosition = from.transform.localPosition;
            to.transform.localRotation = from.transform.localRotation;
            to.transform.localScale = from.transform.localScale;
            map[from] = to;
            map[from.transform] = to.transform;
            foreach (Component c in from.components.Where(c => !(c is Transform)))
            {
                Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
                to.Attach(copy);
                map[c] = copy;
                pairs.Add(c);
            }
            foreach (Transform ch in from.transform.children) CloneTree(ch.gameObject, to.transform, map, pairs);
            return to;
        }

        static object Remap(object value, Dictionary<object, object> map)
        {
            if (value == null) return null;
            if (map.TryGetValue(value, out object mapped)) return mapped;
            if (value is Array a)
            {
                Array copy = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) copy.SetValue(Remap(a.GetValue(i), map), i);
                return copy;
            }
            if (value is IList list && value.GetType().IsGenericType)
            {
                IList copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list) copy.Add(Remap(item, map));
                return copy;
            }
            // Any other reference, such as a serializable class instance or a Dictionary, ends up
            // shared by original and clone, whereas Unity gives the clone its own copy of a
            // serialized class and does not copy a Dictionary at all.
            return value;
        }
    }
}
