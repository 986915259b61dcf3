/*
 * Binds the assigned ReviveConfig asset and one ReviveService in the Zenject container, so every
 * injected field of either type receives the same instance.
 */
namespace Zalvevex
{
    using Zalvevex.Revive;
    using UnityEngine;
    using Zenject;

    [CreateAssetMenu(menuName = "Revive/Installer")]
    public class ReviveInstaller : ScriptableObjectInstaller
    {
        public ReviveConfig reviveConfig;

        public override void InstallBindings()
        {
            this.Container.BindInstance(this.reviveConfig).AsSingle();
            this.Container.Bind<ReviveService>().AsSingle();
        }
    }
}
