/*
 * Storage backend that keeps values in Unity PlayerPrefs: typed getters and setters go straight to
 * PlayerPrefs, while object entries tracked by the base class are written on Save as a JSON list
 * of their keys under ObjectsKey plus one boxed string per key. The constructor loads at once,
 * unboxing objects through the base class. Longs and string lists are stored as strings, since
 * PlayerPrefs has no type for them.
 */
using UnityEngine;

using System.Linq;
using System.Collections.Generic;

namespace Zalvevex.Common
{
    public class PlayerPrefsStorage : StorageBase
    {
        public PlayerPrefsStorage() : base()
        {
            Load();
        }

        public override void Clear()
        {
            base.Clear();
            // Clears the base class state and then every PlayerPrefs key, not only the ones this
            // class wrote.
            PlayerPrefs.DeleteAll();
        }

        public override bool GetBool(string key, bool defaultValue)
        {
            // Bools are stored as the ints 1 or 0; any nonzero value reads as true.
            return PlayerPrefs.GetInt(key, defaultValue ? 1 : 0) != 0;
        }

        public override float GetFloat(string key, float defaultValue)
        {
            return PlayerPrefs.GetFloat(key, defaultValue);
        }

        public override int GetInt(string key, int defaultValue)
        {
            return PlayerPrefs.GetInt(key, defaultValue);
        }

        public override long GetLong(string key, long defaultValue)
        {
            // Longs are kept as decimal text; a key holding text that is not a number makes
            // long.Parse throw.
            return PlayerPrefs.HasKey(key) ? long.Parse(PlayerPrefs.GetString(key)) : defaultValue;
        }

        public override string GetString(string key, string defaultValue)
        {
            return PlayerPrefs.GetString(key, defaultValue);
        }

        public override List<string> GetStringList(string key)
        {
            // A missing key returns null, not an empty list, so callers must check.
            if (!PlayerPrefs.HasKey(key))
            {
                return null;
            }
            //NOTE: use this simulate string array and use it like this
            return (MiniJSON.Json.Deserialize(PlayerPrefs.GetString(key, "[]")) as List<object>).OfType<string>().ToList();
        }

        public override bool HasKey(string key)
        {
            return PlayerPrefs.HasKey(key);
        }

        public override void Load(bool isCloudSync = false)
        {
            UnboxObjects();
            Loaded();
        }

        protected override void Save(bool immiediate)
        {
            Saving();
            PlayerPrefs.SetString(ObjectsKey, MiniJSON.Json.Serialize(_objects.ToList()));

            foreach(var obj in _objects)
            {
                PlayerPrefs.SetString(obj, (string)BoxObject(obj, _storage, _objects));
            }
            // Flushes PlayerPrefs to disk whatever the immediate flag says.
            PlayerPrefs.Save(); 
        }

        public override void SetBool(string key, bool value)
        {
            PlayerPrefs.SetInt(key, value ? 1 : 0);
        }

        public override void SetDontSync(string key)
        {
        }

        public override void SetFloat(string key, float value)
        {
            PlayerPrefs.SetFloat(key, value);
        }

        public override void SetInt(string key, int value)
        {
            PlayerPrefs.SetInt(key, value);
        }

        public override void SetLong(string key, long value)
        {
            // Written with ToString so GetLong can parse it back.
            PlayerPrefs.SetString(key, value.ToString());
        }

        public override void SetString(string key, string value)
        {
            PlayerPrefs.SetString(key, value);
        }

        public override void SetStringList(string key, List<string> value)
        {
            PlayerPrefs.SetString(key, MiniJSON.Json.Serialize(value));
        }
    }
}
