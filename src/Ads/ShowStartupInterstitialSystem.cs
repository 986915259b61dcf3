/*
 * At initialization, unless ads are removed, subscribes to BootStrapper.BootDone so that the
 * startup interstitial is requested once boot completes; the controller applies its own display
 * rules at that point.
 */
using Entitas;
using Zalvevex.Common;
using Zenject;

namespace Zalvevex.Ads
{
    public class ShowStartupInterstitialSystem : IInitializeSystem
    {
        [Inject] private readonly IAdFlowController _adFlowController;
        Contexts _contexts;

        public ShowStartupInterstitialSystem(Contexts contexts)
        {
            _contexts = contexts;
        }

        public void Initialize()
        {
            if (!_contexts.meta.hasRemoveAds)
                BootStrapper.BootDone += () => _adFlowController.TriggerStartupInterstitial(null);
        }
    }
}
