/*
 * Reads a level entry: the time limit, three star thresholds, two money rewards and the scene name
 * stay as loaded, while nowStars and isunlcok come from PlayerPrefs when saved and from the entry
 * otherwise. LoadFromDict sets Key, which the setters use to build their PlayerPrefs keys, so it
 * has to run first.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GameDataEditor
{
    /// <summary>
    /// A level: time limit, star times (stars need time left above them), rewards; nowStars and
    /// isunlcok are saved to PlayerPrefs under "Key_field".
    /// </summary>
    public class GDELevelData : IGDEData
    {
        public string Key { get; private set; }
        /// <summary>
        /// Inside this class the name Time means this property, so Unity's clock has to be written
        /// UnityEngine.Time here.
        /// </summary>
        public float Time { get; private set; }
        public float g1st { get; private set; }
        public float g2st { get; private set; }
        public float g3st { get; private set; }
        public int money { get; private set; }
        public int exmoney { get; private set; }
        public string belongscene { get; private set; }

        int _nowStars;
        public int nowStars
        {
            get { return _nowStars; }
            set { _nowStars = value; PlayerPrefs.SetInt(Key + "_nowStars", value); }
        }

        bool _isunlcok;
        public bool isunlcok
        {
            get { return _isunlcok; }
            set { _isunlcok = value; PlayerPrefs.SetInt(Key + "_isunlcok", value ? 1 : 0); }
        }

        public void LoadFromDict(string dataKey, Dictionary<string, object> dict)
        {
            Key = dataKey;
            Time = Convert.ToSingle(dict["Time"]);
            g1st = Convert.ToSingle(dict["g1st"]);
            g2st = Convert.ToSingle(dict["g2st"]);
            g3st = Convert.ToSingle(dict["g3st"]);
            money = (int)dict["money"];
            exmoney = (int)dict["exmoney"];
            belongscene = (string)dict["belongscene"];
            // These are assigned to the fields, not the properties, so loading saves nothing; with
            // nothing saved yet, nowStars is the entry's value.
            _nowStars = PlayerPrefs.GetInt(Key + "_nowStars", (int)dict["nowStars"]);
            _isunlcok = PlayerPrefs.GetInt(Key + "_isunlcok", (bool)dict["isunlcok"] ? 1 : 0) == 1;
        }
    }
}
