// Stand-in for Unity's Debug, PlayerPrefs (a file in the data folder), RemoteSettings (the values of a file in the data folder), JsonUtility and Resources (no assets).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    public static class Debug
    {
        /// <summary>
        /// Fixed at false here, whereas Unity answers true in the Editor and in development builds.
        /// </summary>
        public static bool isDebugBuild => false;
        /// <summary>
        /// Each message goes to standard error as one line: the kind prefix, then the message or
        /// "Null", then the context object's name in brackets. Unity writes to its Console and log
        /// file instead.
        /// </summary>
        static void Write(string kind, object message, Object context) =>
            Console.Error.WriteLine(kind + (message ?? "Null") + (context == null ? "" : " (" + context.name + ")"));
        public static void Log(object message) => Write("", message, null);
        public static void Log(object message, Object context) => Write("", message, context);
        public static void LogWarning(object message) => Write("Warning: ", message, null);
        public static void LogWarning(object message, Object context) => Write("Warning: ", message, context);
        public static void LogError(object message) => Write("Error: ", message, null);
        public static void LogError(object message, Object context) => Write("Error: ", message, context);
        public static void LogException(Exception exception) => Write("Exception: ", exception, null);
    }

    // Kept in memory, written to PlayerPrefs.json in the data folder by Save (and on quit or pause).
    public static class PlayerPrefs
    {
        static Dictionary<string, string> s_Values;
        static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");
        static Dictionary<string, string> Values
        {
            get
            {
                if (s_Values != null) return s_Values;
                s_Values = File.Exists(FilePath)
                    ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath)) ?? new Dictionary<string, string>()
                    : new Dictionary<string, string>();
                return s_Values;
            }
        }
        internal static void Reload() => s_Values = null;

        static string Get(string key, char type) => Values.TryGetValue(key, out var v) && v.Length > 1 && v[0] == type ? v.Substring(2) : null;
        public static void SetInt(string key, int value) => Values[key] = "i:" + value.ToString(CultureInfo.InvariantCulture);
        public static void SetFloat(string key, float value) => Values[key] = "f:" + value.ToString("R", CultureInfo.InvariantCulture);
        public static void SetString(string key, string value) => Values[key] = "s:" + value;
        public static int GetInt(string key, int defaultValue = 0) { var v = Get(key, 'i'); return v == null ? defaultValue : int.Parse(v, CultureInfo.InvariantCulture); }
        public static float GetFloat(string key, float defaultValue = 0f) { var v = Get(key, 'f'); return v == null ? defaultValue : float.Parse(v, CultureInfo.InvariantCulture); }
        public static string GetString(string key, string defaultValue = "") => Get(key, 's') ?? defaultValue;
        public static bool HasKey(string key) => Values.ContainsKey(key);
        public static void DeleteAll() => Values.Clear();
        public static void Save()
        {
            if (s_Values == null) return;
            File.WriteAllText(FilePath, JsonSerializer.Serialize(s_Values));
        }
    }

    // The remote-config server is not here: RemoteSettings.json in the data folder (a flat JSON object, key to value),
    // read at each launch, serves the values; keys it lacks answer their defaults. With the file, Updated is raised
    // once, a second after the launch, as the service does when its values arrive.
    public class RemoteSettings
    {
        static Dictionary<string, JsonElement> s_Values;
        static double s_ArriveAt;
        public delegate void UpdatedEventHandler();
        public static event UpdatedEventHandler Updated;

        // At each launch (SetDataFolder): the file's values; the handlers of an earlier launch are dropped.
        internal static void Load()
        {
            var file = Path.Combine(Application.persistentDataPath, "RemoteSettings.json");
            s_Values = File.Exists(file) ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(file)) : null;
            s_ArriveAt = Time.s_Unscaled + 1.0;
            Updated = null;
        }
        internal static void Arrive()
        {
            if (s_Values == null || Time.s_Unscaled < s_ArriveAt) return;
            s_ArriveAt = double.MaxValue;
            Updated?.Invoke();
        }

        static bool Has(string key, out JsonElement value)
        {
            value = default;
            return s_Values != null && s_Values.TryGetValue(key, out value);
        }
        public static int GetInt(string key, int defaultValue) => Has(key, out var v) ? v.GetInt32() : defaultValue;
        public static float GetFloat(string key, float defaultValue) => Has(key, out var v) ? v.GetSingle() : defaultValue;
        public static string GetString(string key, string defaultValue) => Has(key, out var v) ? v.GetString() : defaultValue;
        public static bool GetBool(string key, bool defaultValue) => Has(key, out var v) ? v.GetBoolean() : defaultValue;
    }

    // Fills public and [SerializeField] fields from JSON, as Unity's serializer would.
    public static class JsonUtility
    {
        public static T FromJson<T>(string json) => (T)FromJson(json, typeof(T));
        /// <summary>
        /// Any root is read here, including arrays and bare values. Unity requires the JSON to
        /// represent an object and throws an ArgumentException otherwise.
        /// </summary>
        public static object FromJson(string json, Type type)
        {
            if (string.IsNullOrEmpty(json)) return null;
            using (var doc = JsonDocument.Parse(json)) return Read(doc.RootElement, type);
        }

        static object Read(JsonElement e, Type t)
        {
            if (e.ValueKind == JsonValueKind.Null) return t.IsValueType ? Activator.CreateInstance(t) : null;
            if (t == typeof(string)) return e.ValueKind == JsonValueKind.String ? e.GetString() : e.GetRawText();
            if (t == typeof(bool)) return e.ValueKind == JsonValueKind.True || (e.ValueKind == JsonValueKind.Number && e.GetDouble() != 0);
            if (t.IsEnum) return Enum.ToObject(t, e.GetInt64());
            if (t.IsPrimitive) return Convert.ChangeType(e.GetDouble(), t, CultureInfo.InvariantCulture);
            if (t.IsArray || (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)))
            {
                var et = t.IsArray ? t.GetElementType() : t.GetGenericArguments()[0];
                var list = (System.Collections.IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(et));
                foreach (var item in e.EnumerateArray()) list.Add(Read(item, et));
                if (!t.IsArray) return list;
                var arr = Array.CreateInstance(et, list.Count);
                list.CopyTo(arr, 0);
                return arr;
            }
            // Any type is built here, including subclasses of UnityEngine.Object. Unity's FromJson
            // rejects classes derived from UnityEngine.Object, such as MonoBehaviour and
            // ScriptableObject, with an ArgumentException.
            var obj = Activator.CreateInstance(t, true);
            for (var bt = t; bt != null && bt != typeof(object); bt = bt.BaseType)
                foreach (var f in bt.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if ((f.IsPublic || f.IsDefined(typeof(SerializeField), true)) && !f.IsDefined(typeof(NonSerializedAttribute), false) && e.TryGetProperty(f.Name, out var v))
                        f.SetValue(obj, Read(v, f.FieldType));
            return obj;
        }
    }

    // The game ships no Resources folder here: loads find nothing.
    public static class Resources
    {
        public static Object Load(string path) => null;
        public static T Load<T>(string path) where T : Object => null;
        public static ResourceRequest LoadAsync(string path)
        {
            var r = new ResourceRequest();
            r.Complete();
            return r;
        }
        /// <summary>
        /// Does nothing here, whereas Unity frees the given asset from memory.
        /// </summary>
        public static void UnloadAsset(Object assetToUnload) { }
        public static T[] FindObjectsOfTypeAll<T>() where T : Object => PlayerLoop.FindAll(typeof(T), true).ConvertAll(o => (T)o).ToArray();
    }
}
