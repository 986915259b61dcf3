/*
 * Implements the shared half of IStorageService on top of abstract typed primitives that each
 * concrete storage supplies. The one-argument getters and the date methods reduce to those
 * primitives. Objects stay in memory as references until BoxObject turns one into a "type|json"
 * string, and UnboxObjects rebuilds every listed object from those strings. Both public save calls
 * end in the abstract Save(bool). Subclasses raise StorageLoaded and StorageSaving through Loaded
 * and Saving.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;

namespace Zalvevex.Common
{
    /// <summary>
    /// Common part of the storages: the one-argument getters, dates, and the objects (ECS
    /// components) kept in _storage and boxed into strings under their keys when saved; the list
    /// of their keys is kept under ObjectsKey.
    /// </summary>
    public abstract class StorageBase : IStorageService
    {
        protected const string ObjectsKey = "tbs.storage.objects";

        /// <summary>
        /// IncludeFields makes System.Text.Json read and write public fields as well as properties,
        /// which types that keep their data in fields need in order to round-trip.
        /// </summary>
        private static readonly JsonSerializerOptions _jsonOptions = new JsonSerializerOptions { IncludeFields = true };

        protected readonly Dictionary<string, object> _storage = new Dictionary<string, object>();
        /// <summary>
        /// Marks which keys in _storage hold objects. BoxObject gives null for any key outside this
        /// set, and DeleteKey and Clear keep it in step with _storage.
        /// </summary>
        protected readonly HashSet<string> _objects = new HashSet<string>();

        /// <summary>
        /// Starting with an empty handler lets Loaded and Saving invoke the events with no null
        /// check, even when nothing has subscribed.
        /// </summary>
        public event Action StorageLoaded = () => { };
        public event Action StorageSaving = () => { };

        protected StorageBase()
        {
        }

        public abstract bool GetBool(string key, bool defaultValue);
        public abstract float GetFloat(string key, float defaultValue);
        public abstract int GetInt(string key, int defaultValue);
        public abstract long GetLong(string key, long defaultValue);
        public abstract string GetString(string key, string defaultValue);
        public abstract List<string> GetStringList(string key);
        public abstract bool HasKey(string key);
        public abstract void Load(bool isCloudSync = false);
        protected abstract void Save(bool immiediate);
        public abstract void SetBool(string key, bool value);
        public abstract void SetDontSync(string key);
        public abstract void SetFloat(string key, float value);
        public abstract void SetInt(string key, int value);
        public abstract void SetLong(string key, long value);
        public abstract void SetString(string key, string value);
        public abstract void SetStringList(string key, List<string> value);

        public int GetInt(string key)
        {
            return GetInt(key, 0);
        }

        public long GetLong(string key)
        {
            return GetLong(key, 0);
        }

        public string GetString(string key)
        {
            return GetString(key, null);
        }

        /// <summary>
        /// A missing key gives DateTime.MinValue.
        /// </summary>
        public DateTime GetDate(string key)
        {
            // SetDate stores ToBinary, which keeps the DateTime Kind, so a Utc date reads back as
            // Utc and a Local one as Local.
            return DateTime.FromBinary(GetLong(key, DateTime.MinValue.ToBinary()));
        }

        public void SetDate(string key, DateTime value)
        {
            SetLong(key, value.ToBinary());
        }

        public void SetObject(string key, object value)
        {
            // Only the in-memory maps change here; no primitive setter is called. Setting the same
            // key again replaces the reference, and the set ignores the duplicate key.
            _storage[key] = value;
            _objects.Add(key);
        }

        /// <summary>
        /// Virtual, so an override can also drop the key from its own primitive store; the base
        /// removes the in-memory object only.
        /// </summary>
        public virtual void DeleteKey(string key)
        {
            _storage.Remove(key);
            _objects.Remove(key);
        }

        public virtual void Clear()
        {
            _storage.Clear();
            _objects.Clear();
        }

        public void Save()
        {
            Save(false);
        }

        public void SaveImmiediate()
        {
            Save(true);
        }

        protected void Loaded()
        {
            StorageLoaded();
        }

        protected void Saving()
        {
            StorageSaving();
        }

        /// <summary>
        /// The stored form is the type's full name, a '|', then the object's fields as JSON.
        /// </summary>
        protected object BoxObject(string key, Dictionary<string, object> storage, HashSet<string> objects)
        {
            // A key never set through SetObject gives null instead of throwing.
            if (!objects.Contains(key))
            {
                return null;
            }
            object value = storage[key];
            // Serializes with the runtime type, not object, so all of that type's fields are
            // written. For example, a type named N.C with field value = 3 gives "N.C|{"value":3}".
            return value.GetType().FullName + "|" + JsonSerializer.Serialize(value, value.GetType(), _jsonOptions);
        }

        /// <summary>
        /// Reads the objects back from the keys listed under ObjectsKey.
        /// </summary>
        protected void UnboxObjects()
        {
            // Clearing first drops objects held before the load, even when no key list is found.
            _storage.Clear();
            _objects.Clear();
            List<string> keys = GetStringList(ObjectsKey);
            // No saved key list means no objects, so both maps stay empty.
            if (keys == null)
            {
                return;
            }
            foreach (string key in keys)
            {
                string boxed = GetString(key, null);
                // Splits at the first '|', because the type name comes first and a '|' inside the
                // JSON must stay part of it.
                int separator = boxed.IndexOf('|');
                // Looks the name up only in the assembly that declares the concrete storage class,
                // so stored object types must live there. A name not found gives null, and
                // Deserialize then throws.
                Type type = GetType().Assembly.GetType(boxed.Substring(0, separator));
                _storage[key] = JsonSerializer.Deserialize(boxed.Substring(separator + 1), type, _jsonOptions);
                _objects.Add(key);
            }
        }
    }
}
