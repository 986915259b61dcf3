/*
 * After migrations, stores the current app version as the local save version, marked not to sync.
 * When the device is synced it also stores it as the cloud save version, so the next startup
 * passes this version to the migrations.
 */
using Entitas;
using Zalvevex.Common;
using Zenject;
using UnityEngine;

namespace Zalvevex.Migration {
public class UpdateVersionSystem : IInitializeSystem {

    [Inject] private readonly MigrationService _migrationService;
    [Inject] private readonly CloudSaveService _cloudSaveService;
    [Inject] private readonly IStorageService _storageService;
    
    public void Initialize() {
        var currentVersion = _migrationService.CurrentVersion;

        _storageService.SetDontSync("tbs.localSaveVersion");
        _storageService.SetInt("tbs.localSaveVersion", _migrationService.CurrentVersion);

        if (_cloudSaveService.IsDeviceSynced()) {
            _storageService.SetInt("tbs.cloudSaveVersion", currentVersion);
        }
    }
}
}
