/*
 * Keeps every stored value as text in one in-memory map, along with a set of keys that are kept
 * out of the cloud copy. Both are serialized to JSON and written to a single file, which is
 * AES-CBC encrypted behind a fresh 16-byte IV. Load rebuilds the map from that file, and Save
 * first folds the base class's objects into it. GetCloudData and SetCloudData let CloudSaveService
 * move every value except the kept-out keys to and from the cloud.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using UnityEngine;

namespace Zalvevex.Common
{
    /// <summary>
    /// The game's storage: every value is kept as text in memory and written to one file under
    /// Application.persistentDataPath, encrypted with AES (a random IV ahead of the cipher text,
    /// the key derived from the application identifier). The file is read at creation.
    /// </summary>
    public class EncryptedFileStorage : StorageBase
    {
        private const string FileName = "storage.dat";

        /// <summary>
        /// Both members are public fields, so the options below must include fields or
        /// System.Text.Json would write an empty object.
        /// </summary>
        private class Data
        {
            public Dictionary<string, string> values = new Dictionary<string, string>();
            public HashSet<string> dontSync = new HashSet<string>();
        }

        private static readonly JsonSerializerOptions _jsonOptions = new JsonSerializerOptions { IncludeFields = true };

        /// <summary>
        /// Replaced as a whole by Load and Clear, so nothing from the old map survives either call.
        /// </summary>
        private Data _data = new Data();
        private readonly string _path;

        public EncryptedFileStorage() : base()
        {
            _path = Path.Combine(Application.persistentDataPath, FileName);
            Load();
        }

        /// <summary>
        /// Starts from an empty Data, so a missing file gives empty storage; a file that fails to
        /// decrypt or parse throws out of this call.
        /// </summary>
        public override void Load(bool isCloudSync = false)
        {
            _data = new Data();
            if (File.Exists(_path))
            {
                _data = JsonSerializer.Deserialize<Data>(Decrypt(File.ReadAllBytes(_path)), _jsonOptions);
            }
            UnboxObjects();
            Loaded();
        }

        /// <summary>
        /// The object list and each object's boxed text go into the values before Saving runs and
        /// the file is written. Every write rewrites the whole file under a new IV.
        /// </summary>
        protected override void Save(bool immiediate)
        {
            SetStringList(ObjectsKey, _objects.ToList());
            foreach (string key in _objects)
            {
                _data.values[key] = (string)BoxObject(key, _storage, _objects);
            }
            Saving();
            Directory.CreateDirectory(Path.GetDirectoryName(_path));
            File.WriteAllBytes(_path, Encrypt(JsonSerializer.Serialize(_data, _jsonOptions)));
        }

        /// <summary>
        /// The values that go to the cloud copy: all but the keys marked with SetDontSync.
        /// </summary>
        public Dictionary<string, string> GetCloudData()
        {
            // For example, values {a, b} with b marked gives {a}.
            return _data.values.Where(kv => !_data.dontSync.Contains(kv.Key)).ToDictionary(kv => kv.Key, kv => kv.Value);
        }

        /// <summary>
        /// Takes the cloud copy's values over the local ones; the keys kept out of sync stay local.
        /// </summary>
        public void SetCloudData(Dictionary<string, string> values)
        {
            // Cloud values overwrite local ones key by key. Local keys missing from the cloud copy
            // remain, and marked keys keep their local value even if the cloud has one.
            foreach (var kv in values)
            {
                if (!_data.dontSync.Contains(kv.Key))
                {
                    _data.values[kv.Key] = kv.Value;
                }
            }
            UnboxObjects();
            Loaded();
        }

        public override void Clear()
        {
            base.Clear();
            // This also drops the marks set by SetDontSync.
            _data = new Data();
        }

        public override void DeleteKey(string key)
        {
            base.DeleteKey(key);
            _data.values.Remove(key);
        }

        public override bool HasKey(string key)
        {
            // Only the value map is consulted.
            return _data.values.ContainsKey(key);
        }

        public override void SetDontSync(string key)
        {
            _data.dontSync.Add(key);
        }

        public override bool GetBool(string key, bool defaultValue)
        {
            string value;
            // Any stored text other than "0" reads as true; SetBool writes only "1" or "0".
            return _data.values.TryGetValue(key, out value) ? value != "0" : defaultValue;
        }

        public override float GetFloat(string key, float defaultValue)
        {
            string value;
            // Invariant culture on both write and read lets a file written under one locale load
            // under another. Text that does not parse throws rather than returning the default.
            return _data.values.TryGetValue(key, out value) ? float.Parse(value, CultureInfo.InvariantCulture) : defaultValue;
        }

        public override int GetInt(string key, int defaultValue)
        {
            string value;
            return _data.values.TryGetValue(key, out value) ? int.Parse(value, CultureInfo.InvariantCulture) : defaultValue;
        }

        public override long GetLong(string key, long defaultValue)
        {
            string value;
            return _data.values.TryGetValue(key, out value) ? long.Parse(value, CultureInfo.InvariantCulture) : defaultValue;
        }

        public override string GetString(string key, string defaultValue)
        {
            string value;
            return _data.values.TryGetValue(key, out value) ? value : defaultValue;
        }

        /// <summary>
        /// A missing key gives null rather than an empty list, as in PlayerPrefsStorage.
        /// </summary>
        public override List<string> GetStringList(string key)
        {
            string value;
            // The list is kept as JSON array text in the same map.
            return _data.values.TryGetValue(key, out value) ? JsonSerializer.Deserialize<List<string>>(value) : null;
        }

        public override void SetBool(string key, bool value)
        {
            _data.values[key] = value ? "1" : "0";
        }

        public override void SetFloat(string key, float value)
        {
            // The "R" format round-trips, so the float read back equals the one written.
            _data.values[key] = value.ToString("R", CultureInfo.InvariantCulture);
        }

        public override void SetInt(string key, int value)
        {
            _data.values[key] = value.ToString(CultureInfo.InvariantCulture);
        }

        public override void SetLong(string key, long value)
        {
            _data.values[key] = value.ToString(CultureInfo.InvariantCulture);
        }

        public override void SetString(string key, string value)
        {
            _data.values[key] = value;
        }

        public override void SetStringList(string key, List<string> value)
        {
            _data.values[key] = JsonSerializer.Serialize(value);
        }

        private static Aes CreateAes()
        {
            var aes = Aes.Create();
            // SHA-256 yields 32 bytes, giving an AES-256 key that depends only on the application
            // identifier, so the file is tied to the identifier and not to the device.
            aes.Key = SHA256.HashData(Encoding.UTF8.GetBytes("tbs.storage:" + Application.identifier));
            return aes;
        }

        private static byte[] Encrypt(string text)
        {
            using (var aes = CreateAes())
            {
                // The new IV is prepended to the cipher text, so the file is 16 bytes plus the
                // padded cipher.
                aes.GenerateIV();
                byte[] cipher = aes.EncryptCbc(Encoding.UTF8.GetBytes(text), aes.IV);
                return aes.IV.Concat(cipher).ToArray();
            }
        }

        private static string Decrypt(byte[] bytes)
        {
            using (var aes = CreateAes())
            {
                // The first 16 bytes, one AES block, are the IV; the rest is decrypted with the
                // default PKCS7 padding, and a wrong key or a cut file throws.
                byte[] iv = bytes.Take(16).ToArray();
                return Encoding.UTF8.GetString(aes.DecryptCbc(bytes.Skip(16).ToArray(), iv));
            }
        }
    }
}
