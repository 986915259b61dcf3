/*
 * Exposes ad operations to the game by forwarding each call unchanged to the injected flow
 * controller, passing any optional callback through and returning the controller's boolean answer;
 * it keeps no state of its own.
 */
using System;
using Zalvevex.Common;
using Zenject;
using Entitas;

namespace Zalvevex
{
    public class AdService : IAdService
    {
        /// <summary>
        /// Zenject fills these fields after construction, so a method called before injection
        /// finishes finds a null controller.
        /// </summary>
        [Inject]
        readonly Contexts _contexts;
        [Inject]
        readonly IAdFlowController _adFlowController;

        public AdService()
        {
        }

        public bool IsAdReady(AdProvider.AdType adType)
        {
            return _adFlowController.IsAdReady(adType);
        }

        /// <summary>
        /// The callback may be null; the flow controller decides whether and when it runs.
        /// </summary>
        public bool ShowInterstitial(string adPlacement, Action<bool> callback = null)
        {
            return _adFlowController.TriggerInterstitial(adPlacement, callback);
        }

        public bool ShowStartupInterstitial(Action<bool> callback = null)
        {
            return _adFlowController.TriggerStartupInterstitial(callback);
        }        

        public bool ShowRewardedAd(string placement, Action<bool> callback = null)
        {
            return _adFlowController.RequestRewardedAd(placement, callback);
        }

        public bool ShowBanner(Action<bool> callback = null)
        {
            return _adFlowController.RequestBanner(callback);
        }

        public void HideBanner()
        {
            _adFlowController.HideBanner();
        }
    }
}
