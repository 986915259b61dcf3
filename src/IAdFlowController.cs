using System;
using Zalvevex.Common;

/// <summary>
/// Decides when ads may show and hears the ad provider's events. In the global namespace, as
/// DummyAdFlowController, so every user sees it without a using.
/// </summary>
public interface IAdFlowController
{
    void AdEnded(string id, AdProvider.AdType type, AdProvider.AdStatus status, string placement);
    void AdReady(AdProvider.AdType type);
    void AdStarted(AdProvider.AdType type);
    bool IsAdReady(AdProvider.AdType adType);
    bool RequestRewardedAd(string placement, Action<bool> callback = null);
    bool TriggerInterstitial(string adPlacement, Action<bool> callback = null);
    bool TriggerStartupInterstitial(Action<bool> callback = null);
    void SignToAdEvents(Action onAdStarted, Action<bool> onAdEnded);
    void NotifyRoundFinished(int score = 0);
    bool RequestBanner(Action<bool> callback = null);
    void HideBanner();
}
