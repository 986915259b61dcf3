/*
 * Marks a cloud sync as complete and restarts the game whenever the cloud save service reports
 * data synced from the cloud. Initialize subscribes the handler to SyncedFromCloud and TearDown
 * removes it, so the two are meant to be called in pairs.
 */
using Entitas;
using Zalvevex.Common;
using Zenject;

namespace Zalvevex
{
    public class CompleteCloudSaveSyncSystem : IInitializeSystem, ITearDownSystem
    {
        [Inject]
        private readonly SaveService _saveService;

        [Inject]
        private readonly CloudSaveService _cloudSaveService;

        [Inject]
        private readonly GameRestartService _gameRestart;

        public void Initialize()
        {
            _cloudSaveService.SyncedFromCloud.Add(CloudSaveManager_SyncedFromCloud);
        }

        public void TearDown()
        {
            _cloudSaveService.SyncedFromCloud.Remove(CloudSaveManager_SyncedFromCloud);
        }

        private void CloudSaveManager_SyncedFromCloud()
        {
            // The flag entity created here is what ReloadDataOnCloudSyncSystem reacts to.
            _saveService.SetCloudSaveComplete();
            _gameRestart.RestartNow();
        }
    }
}
