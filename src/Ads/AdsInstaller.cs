/*
 * Zenject asset installer that binds the ad stack as singletons: AdProvider from an
 * AppodealProvider component searched in the scene hierarchy including inactive objects,
 * IAdService and the concrete AdService, IAdFlowController, and the AdConfig asset.
 */
using Zalvevex.Common;
using UnityEngine;
using Zenject;

namespace Zalvevex.Ads
{
    [CreateAssetMenu(menuName = "Config/Ads Installer")]
    public class AdsInstaller : ScriptableObjectInstaller
    {
        public AdConfig adConfig;
        
        public override void InstallBindings()
        {
            Container.Bind<AdProvider>().To<AppodealProvider>().FromComponentInHierarchy(true).AsSingle();
            Container.Bind<IAdService>().To<AdService>().AsSingle();
            // AdCurrencyService asks for the concrete service.
            Container.Bind<AdService>().AsSingle();
            Container.Bind<IAdFlowController>().To<AdFlowController>().AsSingle();
            Container.BindInstance(adConfig);
        }
    }
}
