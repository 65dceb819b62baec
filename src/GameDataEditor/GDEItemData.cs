/*
 * Reads an item entry into its price, icon name and paint colour, and takes the unlocked flag from
 * PlayerPrefs once it has been saved, else from the entry.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GameDataEditor
{
    /// <summary>
    /// A paint, wheel or side rail; isunlcok is saved to PlayerPrefs under "Key_isunlcok".
    /// </summary>
    public class GDEItemData : IGDEData
    {
        public string Key { get; private set; }
        public int money { get; private set; }
        public Color paintcolor { get; private set; }
        public string icon { get; private set; }

        bool _isunlcok;
        public bool isunlcok
        {
            get { return _isunlcok; }
            set { _isunlcok = value; PlayerPrefs.SetInt(Key + "_isunlcok", value ? 1 : 0); }
        }

        public void LoadFromDict(string dataKey, Dictionary<string, object> dict)
        {
            Key = dataKey;
            money = (int)dict["money"];
            icon = (string)dict["icon"];
            Dictionary<string, object> c = (Dictionary<string, object>)dict["paintcolor"];
            // Each channel goes through Convert.ToSingle, so whole numbers like 1 and fractions
            // like 0.5 both work; the r, g, b and a fields must all exist.
            paintcolor = new Color(Convert.ToSingle(c["r"]), Convert.ToSingle(c["g"]), Convert.ToSingle(c["b"]), Convert.ToSingle(c["a"]));
            _isunlcok = PlayerPrefs.GetInt(Key + "_isunlcok", (bool)dict["isunlcok"] ? 1 : 0) == 1;
        }
    }
}
