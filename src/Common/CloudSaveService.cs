using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using UnityEngine;
using Zenject;

namespace Zalvevex.Common
{
    /// <summary>
    /// The injectable face of the static CloudSaveManager. Each start reads the cloud copy a frame
    /// after creation, once the systems listen. Until a first sync is completed, a non-empty copy
    /// replaces the local data and SyncedFromCloud restarts the game on it, while an empty one
    /// takes this device's data; after that, it checks that this device is still the synced one.
    /// Every save of a synced device writes the cloud copy.
    /// </summary>
    public class CloudSaveService
    {
        public readonly BetterEvent SyncedFromCloud = new BetterEvent(4);

        private readonly IStorageService _storage;
        private readonly EncryptedFileStorage _fileStorage;
        private readonly ICloudFileProvider _provider;

        public CloudSaveService(IStorageService storage, DiContainer container)
        {
            _storage = storage;
            CloudSaveManager.SyncedFromCloud += SyncedFromCloud.Invoke;
            // Only the file storage can hand over and take in the whole data set.
            _fileStorage = storage as EncryptedFileStorage;
            if (CloudSaveManager.Instance == null)
            {
                new GameObject("CloudSaveManager").AddComponent<CloudSaveManager>();
            }
            container.Inject(CloudSaveManager.Instance);
            _provider = CloudSaveManager.Provider;
            _provider.OnCloudLoaded += OnCloudLoaded;
            _fileStorage.StorageSaving += Upload;
            CloudSaveManager.Instance.StartCoroutine(LoadNextFrame());
        }

        public bool IsDeviceSynced()
        {
            return CloudSaveManager.IsDeviceSynced;
        }

        private IEnumerator LoadNextFrame()
        {
            yield return null;
            _provider.Load();
        }

        private void OnCloudLoaded(string contents)
        {
            var cloud = string.IsNullOrEmpty(contents)
                ? new Dictionary<string, string>()
                : JsonSerializer.Deserialize<Dictionary<string, string>>(contents);
            if (CloudSaveManager.IsSyncCompleted)
            {
                CloudSaveManager.CheckAndSyncDevice(cloud.ToDictionary(kv => kv.Key, kv => (object)kv.Value));
                return;
            }

            CloudSaveManager.SetSyncCompleted();
            if (cloud.Count == 0)
            {
                CloudSaveManager.SyncThisDevice();
            }
            else
            {
                _fileStorage.SetCloudData(cloud);
                CloudSaveManager.SyncThisDevice(true);
            }
            _storage.SaveImmiediate();
        }

        private void Upload()
        {
            if (CloudSaveManager.IsDeviceSynced)
            {
                _provider.Save(JsonSerializer.Serialize(_fileStorage.GetCloudData()));
            }
        }
    }
}
