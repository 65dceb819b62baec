/*
 * Turns one car entry of the loaded game data into typed values. Prices, stats, unlock keys and
 * item lists come straight from the entry, while the four player-changeable values prefer
 * PlayerPrefs and fall back to the entry. LoadFromDict has to run before any setter, because each
 * setter builds its PlayerPrefs key from Key. Item references resolve through TryGetCustom, so
 * list elements and the current paint and wheel are records from that shared lookup, or null where
 * a key has no entry.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GameDataEditor
{
    /// <summary>
    /// A car; isunlcok, nowLevel, nowpaint and nowwheel are saved to PlayerPrefs under "Key_field"
    /// (the paint and wheel as the item's key). Items are the shared item records.
    /// </summary>
    public class GDECarData : IGDEData
    {
        public string Key { get; private set; }
        public string toshow { get; private set; }
        public int money { get; private set; }
        public int upDateMoney { get; private set; }
        public float speed { get; private set; }
        public float speedAdd { get; private set; }
        public float handl { get; private set; }
        public float handlAdd { get; private set; }
        public string buycarneedrealmoney { get; private set; }
        public string buycarkeykey { get; private set; }
        public string fullUpdatekey { get; private set; }
        public List<GDEItemData> paint_list { get; private set; }
        public List<GDEItemData> wheel_list { get; private set; }
        public List<GDEItemData> borad_list { get; private set; }

        bool _isunlcok;
        public bool isunlcok
        {
            get { return _isunlcok; }
            set { _isunlcok = value; PlayerPrefs.SetInt(Key + "_isunlcok", value ? 1 : 0); }
        }

        int _nowLevel;
        public int nowLevel
        {
            get { return _nowLevel; }
            set { _nowLevel = value; PlayerPrefs.SetInt(Key + "_nowLevel", value); }
        }

        GDEItemData _nowpaint;
        public GDEItemData nowpaint
        {
            get { return _nowpaint; }
            // The value must not be null, since its Key is read to save it; nowwheel below works
            // the same way.
            set { _nowpaint = value; PlayerPrefs.SetString(Key + "_nowpaint", value.Key); }
        }

        GDEItemData _nowwheel;
        public GDEItemData nowwheel
        {
            get { return _nowwheel; }
            set { _nowwheel = value; PlayerPrefs.SetString(Key + "_nowwheel", value.Key); }
        }

        /// <summary>
        /// Convert.ToSingle accepts a boxed int or float. The (int), (string) and (bool) casts
        /// throw InvalidCastException on any other boxed type, and a missing field throws
        /// KeyNotFoundException.
        /// </summary>
        public void LoadFromDict(string dataKey, Dictionary<string, object> dict)
        {
            Key = dataKey;
            toshow = (string)dict["toshow"];
            money = (int)dict["money"];
            upDateMoney = (int)dict["upDateMoney"];
            speed = Convert.ToSingle(dict["speed"]);
            speedAdd = Convert.ToSingle(dict["speedAdd"]);
            handl = Convert.ToSingle(dict["handl"]);
            handlAdd = Convert.ToSingle(dict["handlAdd"]);
            buycarneedrealmoney = (string)dict["buycarneedrealmoney"];
            buycarkeykey = (string)dict["buycarkeykey"];
            fullUpdatekey = (string)dict["fullUpdatekey"];
            paint_list = Items(dict["paint_list"]);
            wheel_list = Items(dict["wheel_list"]);
            borad_list = Items(dict["borad_list"]);
            // The backing fields are set directly, so loading writes nothing back. A saved value
            // wins over the entry: for example, an entry of true with 0 saved gives false.
            _isunlcok = PlayerPrefs.GetInt(Key + "_isunlcok", (bool)dict["isunlcok"] ? 1 : 0) == 1;
            _nowLevel = PlayerPrefs.GetInt(Key + "_nowLevel", (int)dict["nowLevel"]);
            _nowpaint = Item(PlayerPrefs.GetString(Key + "_nowpaint", (string)dict["nowpaint"]));
            _nowwheel = Item(PlayerPrefs.GetString(Key + "_nowwheel", (string)dict["nowwheel"]));
        }

        /// <summary>
        /// Null when key is absent or when its value is not an object entry.
        /// </summary>
        static GDEItemData Item(string key)
        {
            GDEItemData item;
            GDEDataManager.DataDictionary.TryGetCustom(key, out item);
            return item;
        }

        /// <summary>
        /// keys must be a List&lt;object&gt; of strings. An unknown key adds null, so the list
        /// always has one element per key.
        /// </summary>
        static List<GDEItemData> Items(object keys)
        {
            List<GDEItemData> items = new List<GDEItemData>();
            foreach (object key in (List<object>)keys)
            {
                items.Add(Item((string)key));
            }
            return items;
        }
    }
}
