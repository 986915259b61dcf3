/*
 * Binds the RateUsConfig asset and maps IRateUsPopup to the Android prompt as one instance,
 * created eagerly when the container starts rather than on first request.
 */
using UnityEngine;
using Zenject;

namespace Zalvevex.RateUs
{
    [CreateAssetMenu(menuName = "Rate Us/Installer")]
    public class RateUsInstaller : ScriptableObjectInstaller
    {
        public RateUsConfig rateUsConfig;

        public override void InstallBindings()
        {
            Container.BindInstance(rateUsConfig);
            Container.Bind<IRateUsPopup>().To<AndroidRateUsPopup>().AsSingle().NonLazy();
        }
    }
}
