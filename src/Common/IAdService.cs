/*
 * Checks ad readiness and shows interstitial, rewarded or banner ads, each with an optional bool
 * callback and a bool return; banners are hidden separately.
 */
using System;

namespace Zalvevex.Common
{
    public interface IAdService
    {
        bool IsAdReady(AdProvider.AdType type);
        bool ShowInterstitial(string adPlacement, Action<bool> callback = null);
        bool ShowRewardedAd(string placement, Action<bool> callback = null);
        bool ShowBanner(System.Action<bool> callback = null);
        void HideBanner();
    }
}
