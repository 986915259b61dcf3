/*
 * On startup, unless this is a first session, reads the saved version and passes it to
 * MigrationService. The version comes from the cloud key if the device is synced and from the
 * local key otherwise, defaulting to 0.
 */
using Entitas;
using Zalvevex.Common;
using Zenject;

namespace Zalvevex.Migration {
public class RunMigrationsSystem : IInitializeSystem {

    private const int _defaultMigrationVersion = 0;
    
    [Inject] private readonly MigrationService _migrationService;
    [Inject] private readonly IStorageService _storageService;
    [Inject] private readonly CloudSaveService _cloudSaveService;
    
    private readonly Contexts _contexts;

    public RunMigrationsSystem(Contexts contexts) {
        _contexts = contexts;
    }

    public void Initialize() {
        if (_contexts.meta.isFirstSession) {
            return;
        }

        var isDeviceSynced = _cloudSaveService.IsDeviceSynced();
        // A device that has never saved a version reads 0, so every migration receives 0.
        var actualVersion = _storageService.GetInt(
            isDeviceSynced ? "tbs.cloudSaveVersion" : "tbs.localSaveVersion", 
            _defaultMigrationVersion);
            
        // An exception from any migration is swallowed, so migrations later in the list do not run
        // and startup continues.
        try {
            RunMigration(actualVersion);
        } catch (System.Exception) {
        }
    }

    private void RunMigration(int actualVersion) {
        _migrationService.Run(actualVersion);
    }
}
}
