// Stand-in for the Game Data Editor runtime: loads the game's JSON data file and hands out its records.
using System.Collections.Generic;
using System.Text.Json;
using UnityEngine;

namespace GameDataEditor
{
    public interface IGDEData
    {
        void LoadFromDict(string dataKey, Dictionary<string, object> dict);
    }

    public static class GDEDataManager
    {
        /// <summary>The data file's entries by key, in file order (a Dictionary filled without removals keeps it).</summary>
        public static Dictionary<string, object> DataDictionary = new Dictionary<string, object>();

        public static bool Init(string dataFileName)
        {
            TextAsset asset = Resources.Load<TextAsset>(dataFileName);
            if (asset == null)
            {
                Debug.LogError("GDEDataManager: no data file " + dataFileName);
                return false;
            }
            using (JsonDocument doc = JsonDocument.Parse(asset.text))
            {
                DataDictionary = (Dictionary<string, object>)ToObject(doc.RootElement);
            }
            return true;
        }

        public static bool GetAllDataKeysBySchema(string schema, out List<string> keys)
        {
            keys = new List<string>();
            foreach (KeyValuePair<string, object> pair in DataDictionary)
            {
                Dictionary<string, object> entry = pair.Value as Dictionary<string, object>;
                if (entry != null && entry.TryGetValue("_gdeSchema", out object s) && (s as string) == schema)
                {
                    keys.Add(pair.Key);
                }
            }
            return keys.Count > 0;
        }

        static object ToObject(JsonElement e)
        {
            switch (e.ValueKind)
            {
                case JsonValueKind.Object:
                    Dictionary<string, object> dict = new Dictionary<string, object>();
                    foreach (JsonProperty p in e.EnumerateObject()) dict[p.Name] = ToObject(p.Value);
                    return dict;
                case JsonValueKind.Array:
                    List<object> list = new List<object>();
                    foreach (JsonElement item in e.EnumerateArray()) list.Add(ToObject(item));
                    return list;
                case JsonValueKind.Number:
                    return e.TryGetInt32(out int n) ? n : (object)e.GetSingle();
                case JsonValueKind.String:
                    return e.GetString();
                case JsonValueKind.True:
                    return true;
                case JsonValueKind.False:
                    return false;
                default:
                    return null;
            }
        }
    }
}

public static class GDEExtensionMethods
{
    static readonly Dictionary<object, object> records = new Dictionary<object, object>();

    /// <summary>
    /// The record of key, made once per loaded entry, so every caller shares the same object.
    /// </summary>
    public static bool TryGetCustom<TKey, TValue, TCustom>(this Dictionary<TKey, TValue> dict, TKey key, out TCustom result)
        where TCustom : GameDataEditor.IGDEData, new()
    {
        result = default(TCustom);
        if (!dict.TryGetValue(key, out TValue value) || !(value is Dictionary<string, object> entry))
        {
            return false;
        }
        if (records.TryGetValue(entry, out object record))
        {
            result = (TCustom)record;
            return true;
        }
        result = new TCustom();
        records[entry] = result; // cached before loading, so records that refer to it share it
        result.LoadFromDict(key.ToString(), entry);
        return true;
    }
}
