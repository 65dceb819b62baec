using System.Collections.Generic;
using GameDataEditor;
using UnityEngine;

/// <summary>
/// The game's data access: one shared instance, made on first call, that loads the game data once.
/// </summary>
public class Main
{
    static Main instance;

    public static Main Sington()
    {
        if (instance == null)
        {
            instance = new Main();
            GDEDataManager.Init("gde_data");
            Debug.Log("Main game data loaded");
        }
        return instance;
    }

    public GDEUserDataData GetUserData()
    {
        return Get<GDEUserDataData>("UserData");
    }

    /// <summary>
    /// The record of level n (the same object each call), or null where there is none.
    /// </summary>
    public GDELevelData GetNowLevelData(int n)
    {
        return Get<GDELevelData>("Level" + n);
    }

    public List<string> GetKeysBySchema(string schema)
    {
        List<string> keys;
        GDEDataManager.GetAllDataKeysBySchema(schema, out keys);
        return keys;
    }

    static T Get<T>(string key) where T : IGDEData, new()
    {
        T data;
        GDEDataManager.DataDictionary.TryGetCustom(key, out data);
        return data;
    }
}
