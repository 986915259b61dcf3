using System;
using Zalvevex.Common;
using UnityEngine;

/// <summary>
/// IAdFlowController that contacts no provider and answers every readiness and display check with
/// true.
/// </summary>
public class DummyAdFlowController : IAdFlowController
{
    public void AdEnded(string id, AdProvider.AdType type, AdProvider.AdStatus status, string placement)
    {
    }

    public void AdReady(AdProvider.AdType type)
    {
    }

    public void AdStarted(AdProvider.AdType type)
    {
    }

    public bool IsAdReady(AdProvider.AdType adType)
    {
        return true;
    }

    public bool RequestRewardedAd(string placement, Action<bool> callback)
    {
        // The callback is invoked directly with true, so callers must pass one.
        callback(true);
        return true;
    }

    public bool ShouldDisplayGameOverInterstitial()
    {
        return true;
    }

    public bool ShouldDisplayFirstGameOverInterstitial()
    {
        return true;
    }

    public bool ShouldDisplayStartupInterstitial()
    {
        return true;
    }

    public bool TriggerInterstitial(string adPlacement, Action<bool> callback)
    {
        // Unlike RequestRewardedAd and RequestBanner, both interstitial triggers return true
        // without invoking the callback.
        return true;
    }

    public bool TriggerStartupInterstitial(Action<bool> callback)
    {
        return true;
    }

    public void SignToAdEvents(Action onAdStarted, Action<bool> onAdEnded)
    {
    }

    public void NotifyRoundFinished(int score)
    {
    }

    public bool RequestBanner(Action<bool> callback = null)
    {
        // The null-conditional call makes the callback optional here.
        callback?.Invoke(true);
        return true;
    }

    public void HideBanner()
    {
    }
}
