using System;
using UnityEngine;

namespace Zalvevex.Common
{
    /// <summary>
    /// A scene component over an ad network: says which ads are loaded and shows them; the bool
    /// given to a callback tells whether the ad was shown to its end.
    /// </summary>
    public abstract class AdProvider : MonoBehaviour
    {
        public enum AdType
        {
            Interstitial,
            Rewarded,
            Skipable,
            Banner
        }

        public enum AdStatus
        {
            Completed,
            Skipped
        }

        /// <summary>
        /// Set by the flow controller; raised whenever a rewarded ad has loaded.
        /// </summary>
        public BetterEvent OnRewardedVideoLoaded;

        public abstract bool IsInterstitialReady();
        public abstract bool IsRewardedReady();
        public abstract bool IsBannerReady();
        public abstract bool ProvideInterstitial(string id, Action<bool> callback);
        public abstract bool ProvideRewarded(string placement, Action<bool> callback);
        public abstract bool ProvideBanner(Action<bool> callback);
        public abstract void HideBanner();
    }
}
