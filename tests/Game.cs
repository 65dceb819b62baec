// Test helper: starts the game afresh in the player, in a save folder of its own, and captures what it prints.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Game
{
    static StringWriter output;
    static Dictionary<FieldInfo, object> initial;

    /// <summary>Ends the last test's scene (its objects are destroyed, as on quitting) and puts every static of
    /// the engine, the game and the player back as it was before the first test, then opens the scene.</summary>
    public static void Start(string scene = "Cover")
    {
        FieldInfo[] statics = new[] { typeof(EngineLoop).Assembly, typeof(Main).Assembly, typeof(Program).Assembly }
            .SelectMany(a => a.GetTypes().Concat(a.GetTypes().Select(t => t.BaseType).Where(b => b != null && b.IsConstructedGenericType)))
            .Where(t => !t.IsGenericTypeDefinition).Distinct()
            .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            .Where(f => !f.IsLiteral).ToArray();
        if (initial == null) initial = statics.ToDictionary(f => f, f => Copy(f.GetValue(null)));
        for (int pass = 0; pass < 2; pass++)
            foreach (GameObject go in EngineLoop.SceneObjects) UnityEngine.Object.DestroyImmediate(go);
        foreach (FieldInfo f in statics)
        {
            object now = f.GetValue(null), was = initial[f];
            if (was == null) { if (!f.IsInitOnly) f.SetValue(null, null); }
            else if (now is IDictionary d) { d.Clear(); foreach (DictionaryEntry e in (IDictionary)was) d.Add(e.Key, e.Value); }
            else if (now is IList l) { l.Clear(); foreach (object o in (IList)was) l.Add(o); }
            else if (now is IEnumerable && now.GetType().GetMethod("Clear") != null) now.GetType().GetMethod("Clear").Invoke(now, null);
            else if (!f.IsInitOnly) f.SetValue(null, was);
        }
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "cargo-tests", Guid.NewGuid().ToString("N"));
        output = new StringWriter();
        Console.SetOut(output);
        Scenes.Register();
        Run("load " + scene);
    }

    static object Copy(object value)
    {
        if (value is IDictionary d) { Hashtable copy = new Hashtable(); foreach (DictionaryEntry e in d) copy[e.Key] = e.Value; return copy; }
        if (value is IList l) return new ArrayList(l);
        return value;
    }

    /// <summary>Player commands, one a string.</summary>
    public static void Run(params string[] commands)
    {
        foreach (string c in commands) Program.Execute(c);
    }

    public static T Get<T>(string objectName) { return Program.FindObject(objectName).GetComponent<T>(); }
    public static GameObject Object(string name) { return Program.FindObject(name); }
    public static string Log { get { return output.ToString(); } }
    public static GameDataEditor.GDEUserDataData User { get { return Main.Sington().GetUserData(); } }
}
