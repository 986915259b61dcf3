/*
 * Binds a single MigrationService, and Zenject fills its list argument with every IMigration
 * binding.
 */
using UnityEngine;
using Zenject;

namespace Zalvevex.Migration {

[CreateAssetMenu(menuName = "Migration/Installer")]
public class MigrationInstaller : ScriptableObjectInstaller {

    public override void InstallBindings() {
        Container.Bind<MigrationService>()
            .AsSingle();
    }
}
}
