/*
 * The entry supplies only first-run values: once a setter has saved a field, later loads take that
 * field from PlayerPrefs instead.
 */
using System.Collections.Generic;
using UnityEngine;

namespace GameDataEditor
{
    /// <summary>
    /// The player's record; each change is saved to PlayerPrefs under "Key_field" and read back on load.
    /// </summary>
    public class GDEUserDataData : IGDEData
    {
        public string Key { get; private set; }

        int _money;
        public int money
        {
            get { return _money; }
            set { _money = value; PlayerPrefs.SetInt(Key + "_money", value); }
        }

        int _nowlevel;
        public int nowlevel
        {
            get { return _nowlevel; }
            set { _nowlevel = value; PlayerPrefs.SetInt(Key + "_nowlevel", value); }
        }

        string _nowcar;
        public string nowcar
        {
            get { return _nowcar; }
            // Any string is saved as given; it is not matched against the car entries.
            set { _nowcar = value; PlayerPrefs.SetString(Key + "_nowcar", value); }
        }

        string _nowScene;
        public string nowScene
        {
            get { return _nowScene; }
            set { _nowScene = value; PlayerPrefs.SetString(Key + "_nowScene", value); }
        }

        /// <summary>
        /// For example, entry money 500 with nothing saved gives 500; after money = 800, every
        /// later load gives 800 whatever the entry says. The backing fields are set directly, so
        /// this method writes nothing.
        /// </summary>
        public void LoadFromDict(string dataKey, Dictionary<string, object> dict)
        {
            Key = dataKey;
            _money = PlayerPrefs.GetInt(Key + "_money", (int)dict["money"]);
            _nowlevel = PlayerPrefs.GetInt(Key + "_nowlevel", (int)dict["nowlevel"]);
            _nowcar = PlayerPrefs.GetString(Key + "_nowcar", (string)dict["nowcar"]);
            _nowScene = PlayerPrefs.GetString(Key + "_nowScene", (string)dict["nowScene"]);
        }
    }
}
