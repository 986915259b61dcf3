/*
 * Asset-based installer that wires up in-app purchasing: it binds the config and queues its items
 * for injection, then registers single shared instances of the observer, the test provider and the
 * service.
 */
namespace Zalvevex.Common
{
    using UnityEngine;
    using Zenject;

    [CreateAssetMenu(menuName = "Config/In App Installer")]
    public class InAppInstaller : ScriptableObjectInstaller
    {
        public InAppConfig config;
        
        public override void InstallBindings()
        {
            config.BindConfig(Container);
            Container.Bind<PurchaseObserver>().AsSingle();
            // NonLazy creates the provider when the container is built, instead of on first
            // request.
            Container.Bind<IInAppProvider>().To<TestInAppProvider>().AsSingle().NonLazy();
            Container.Bind<InAppService>().AsSingle();
        }
    }
}
