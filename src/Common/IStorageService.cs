using System;

namespace Zalvevex.Common
{
    /// <summary>
    /// Key/value store for everything the game remembers. Save() is the deferred flush the save
    /// systems call; SaveImmiediate() writes at once, on pause and quit.
    /// </summary>
    public interface IStorageService
    {
        bool GetBool(string key, bool defaultValue);
        int GetInt(string key);
        int GetInt(string key, int defaultValue);
        long GetLong(string key);
        long GetLong(string key, long defaultValue);
        string GetString(string key);
        string GetString(string key, string defaultValue);
        DateTime GetDate(string key);

        void SetBool(string key, bool value);
        void SetInt(string key, int value);
        void SetLong(string key, long value);
        void SetString(string key, string value);
        void SetDate(string key, DateTime value);
        void SetObject(string key, object value);

        bool HasKey(string key);
        void DeleteKey(string key);
        void Clear();
        void Save();
        void SaveImmiediate();
        /// <summary>
        /// Keeps the key out of the cloud copy, so each device keeps its own value.
        /// </summary>
        void SetDontSync(string key);
    }
}
