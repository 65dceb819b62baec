// The start: does Unity's part for the game in src/. It opens Cover, then reads one command a line from standard
// input (see README): load, send, key, axis, gui, wait, show [OBJECT], quit.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

public static class Program
{
    public const float Step = 0.05f;

    public static void Main(string[] args)
    {
        Application.persistentDataPath = Path.GetFullPath(args.Length > 0 ? args[0] : "save");
        Scenes.Register();
        Execute("load Cover");
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Console.WriteLine("> " + line);
            if (!Execute(line)) break;
        }
    }

    /// <summary>Carries out one command; false once the game has quit.</summary>
    public static bool Execute(string line)
    {
        string[] words = Split(line);
        try
        {
            switch (words.Length == 0 ? "#" : words[0])
            {
                case "#": break;
                case "load": EngineLoop.LoadScene(words[1]); EngineLoop.Run(1, Step); break;
                case "send": Send(words[1], words[2], words.Skip(3).ToArray()); EngineLoop.Flush(); break;
                case "key": EngineLoop.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), words[1], true)); EngineLoop.Run(1, Step); break;
                case "axis": CrossPlatformInputManager.SetAxisValue(words[1], float.Parse(words[2], CultureInfo.InvariantCulture)); break;
                case "gui": EngineLoop.ClickGui(string.Join(" ", words.Skip(1))); EngineLoop.Run(1, Step); break;
                case "wait": EngineLoop.Run((int)Math.Ceiling(float.Parse(words[1], CultureInfo.InvariantCulture) / Step - 0.001), Step); break;
                case "show": if (words.Length > 1) ShowObject(words[1]); else Show(); break;
                case "quit": EngineLoop.quitRequested = true; break;
                default: Console.WriteLine("unknown command: " + words[0]); break;
            }
        }
        catch (Exception e)
        {
            Console.WriteLine("error: " + (e is TargetInvocationException ? e.InnerException : e).Message);
        }
        if (!EngineLoop.quitRequested) return true;
        EngineLoop.Broadcast("OnApplicationQuit");
        return false;
    }

    static void Show(GameObject go, string indent)
    {
        if (!go.activeInHierarchy) return;
        List<string> parts = new List<string>();
        foreach (Component c in go.GetComponents<Component>())
        {
            if (c is Text t) parts.Add("\"" + t.text + "\"");
            if (c is Toggle tg) parts.Add(tg.isOn ? "[x]" : "[ ]");
            if (c is Slider s) parts.Add("slider " + s.value.ToString("0.00", CultureInfo.InvariantCulture));
            if (c is InputField f) parts.Add("field \"" + f.text + "\"");
        }
        if (go.transform.localScale == Vector3.zero) parts.Add("scale 0");
        Console.WriteLine(indent + go.name + (parts.Count > 0 ? ": " + string.Join(" ", parts) : ""));
        foreach (Transform child in go.transform) Show(child.gameObject, indent + "  ");
    }

    static string[] Split(string line)
    {
        List<string> words = new List<string>();
        string[] quoted = line.Trim().Split('"');
        for (int i = 0; i < quoted.Length; i++)
        {
            if (i % 2 == 1) words.Add(quoted[i]);
            else words.AddRange(quoted[i].Split(' ', StringSplitOptions.RemoveEmptyEntries));
        }
        return words.ToArray();
    }

    /// <summary>An object of the scene by name, active ones first; a clone answers to its original's name, and
    /// NAME#N is the Nth of that name.</summary>
    public static GameObject FindObject(string name)
    {
        string[] parts = name.Split('#');
        List<GameObject> all = EngineLoop.SceneObjects.ToList();
        return all.Where(o => o.activeInHierarchy).Concat(all.Where(o => !o.activeInHierarchy))
            .Where(o => o.name == parts[0] || o.name == parts[0] + "(Clone)").Skip(parts.Length > 1 ? int.Parse(parts[1]) - 1 : 0).FirstOrDefault();
    }

    /// <summary>Calls the named method, any visibility, on the object's components, converting the arguments.</summary>
    static void Send(string objectName, string method, string[] args)
    {
        GameObject go = FindObject(objectName);
        if (go == null) { Console.WriteLine("no object " + objectName); return; }
        // As in Unity, triggers and collisions reach an active object through an enabled collider only.
        if ((method.StartsWith("OnTrigger") || method.StartsWith("OnCollision")) && !(go.activeInHierarchy && go.GetComponents<Collider>().Any(c => c.enabled)))
        {
            Console.WriteLine(objectName + " takes no " + method + ": it is hidden or has no enabled collider");
            return;
        }
        var found = go.GetComponents<Component>().SelectMany(c => Methods(c.GetType(), method).Select(m => new { c, m }))
            .Where(x => x.m.GetParameters().Length >= args.Length).OrderBy(x => x.m.GetParameters().Length).FirstOrDefault();
        if (found == null) { Console.WriteLine("no method " + method + " on " + objectName); return; }
        ParameterInfo[] ps = found.m.GetParameters();
        object[] values = ps.Select((p, i) => i < args.Length ? Convert(args[i], p.ParameterType)
            : p.HasDefaultValue ? p.DefaultValue : p.ParameterType.IsValueType ? Activator.CreateInstance(p.ParameterType) : null).ToArray();
        if (found.m.Invoke(found.c, values) is IEnumerator routine) ((MonoBehaviour)found.c).StartCoroutine(routine);
    }

    static IEnumerable<MethodInfo> Methods(Type type, string name)
    {
        for (Type t = type; t != null; t = t.BaseType)
            foreach (MethodInfo m in t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                if (m.Name == name) yield return m;
    }

    static object Convert(string value, Type type)
    {
        if (type == typeof(string)) return value;
        if (value == "null") return null;
        if (type.IsEnum) return Enum.Parse(type, value, true);
        if (type == typeof(GameObject)) return FindObject(value);
        if (typeof(Component).IsAssignableFrom(type)) return FindObject(value)?.GetComponent(type);
        return System.Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
    }

    /// <summary>One object, active or not: its transform, then each component with its enabled state and fields.</summary>
    static void ShowObject(string name)
    {
        GameObject go = FindObject(name);
        if (go == null) { Console.WriteLine("no object " + name); return; }
        Transform t = go.transform;
        Console.WriteLine(go.name + (go.activeInHierarchy ? "" : " (inactive)") + ": position " + t.position + ", rotation " + t.eulerAngles + ", scale " + t.localScale);
        foreach (Component c in go.GetComponents<Component>().Where(c => !(c is Transform)))
        {
            Console.WriteLine("  " + c.GetType().Name + (c is Behaviour b ? (b.enabled ? " (enabled)" : " (disabled)") : ""));
            foreach (string field in Fields(c)) Console.WriteLine("    " + field);
        }
    }

    /// <summary>"name = value" for each field, any visibility, of the object's types below the engine's base classes.</summary>
    static IEnumerable<string> Fields(object o)
    {
        for (Type t = o.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(UnityEngine.Object) && t != typeof(object); t = t.BaseType)
            foreach (FieldInfo f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                yield return f.Name.Replace("k__BackingField", "").Trim('<', '>') + " = " + Value(f.GetValue(o), o is Component);
    }

    /// <summary>An object of the scene prints as its name; an asset (material, texture, ...) as its type and name, with
    /// its fields when a component holds it; a list as its items; a struct, or a class that a component holds, as its fields.</summary>
    static string Value(object v, bool withFields)
    {
        if (v == null || v is UnityEngine.Object u && u == null) return "null";
        if (v is GameObject || v is Component) return ((UnityEngine.Object)v).name;
        if (v is UnityEngine.Object asset) return asset.GetType().Name + " \"" + asset.name + "\"" + (withFields ? " {" + string.Join(", ", Fields(asset)) + "}" : "");
        if (v is string s) return "\"" + s + "\"";
        if (v is IEnumerable e) return "[" + string.Join(", ", e.Cast<object>().Select(x => Value(x, withFields))) + "]";
        if (v is float f) return f.ToString("0.###", CultureInfo.InvariantCulture);
        if (v is Delegate d) return string.Join(", ", d.GetInvocationList().Select(x => x.Method.Name));
        if ((withFields || v.GetType().IsValueType) && v.ToString() == v.GetType().ToString()) return "(" + string.Join(", ", Fields(v)) + ")";
        return System.Convert.ToString(v, CultureInfo.InvariantCulture);
    }

    /// <summary>Prints the scene's active objects with their texts, toggles, sliders and fields, and the user.</summary>
    public static void Show()
    {
        Console.WriteLine("scene " + Application.loadedLevelName + " (time " + Time.time.ToString("0.00", CultureInfo.InvariantCulture) + ", timeScale " + Time.timeScale + ")");
        foreach (GameObject go in EngineLoop.SceneObjects.Where(o => o.transform.parent == null)) Show(go, "  ");
        foreach (string drawn in EngineLoop.guiDrawn) Console.WriteLine("  gui " + drawn);
        GameDataEditor.GDEUserDataData user = global::Main.Sington().GetUserData();
        Console.WriteLine("user: money " + user.money + ", level " + user.nowlevel + ", car " + user.nowcar + ", scene " + user.nowScene);
    }
}
