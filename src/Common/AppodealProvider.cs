using System;
using AppodealAds.Unity.Api;
using AppodealAds.Unity.Common;
using Zenject;

namespace Zalvevex.Common
{
    /// <summary>
    /// The AdProvider on Appodeal. It starts the SDK when injected (so also when it sits on an
    /// inactive object) and hands the SDK's callbacks to the flow controller: loaded ads as
    /// AdReady, shown ones as AdStarted, closed ones as AdEnded with their status.
    /// </summary>
    public class AppodealProvider : AdProvider, IInterstitialAdListener, IRewardedVideoAdListener, IBannerAdListener
    {
        private const int AdTypes = Appodeal.INTERSTITIAL | Appodeal.BANNER_BOTTOM | Appodeal.REWARDED_VIDEO;

        public string android_appId;

        private IAdFlowController _adFlowController;
        private Action<bool> _callback;
        private string _currentId = string.Empty;
        private string _currentPlacement = string.Empty;
        private bool _rewardedFinished;

        [Inject]
        private void Init(IAdFlowController adFlowController)
        {
            _adFlowController = adFlowController;

            Appodeal.disableNetwork("vungle");
#if UNITY_ANDROID
            Appodeal.disableWriteExternalStoragePermissionCheck();
#endif
            Appodeal.setInterstitialCallbacks(this);
            Appodeal.setRewardedVideoCallbacks(this);
            Appodeal.setBannerCallbacks(this);
            Appodeal.initialize(android_appId, AdTypes, false);
            Appodeal.setAutoCache(AdTypes, true);
            Appodeal.cache(Appodeal.BANNER_BOTTOM);
        }

        public override bool IsInterstitialReady()
        {
            return Appodeal.isLoaded(Appodeal.INTERSTITIAL);
        }

        public override bool IsRewardedReady()
        {
            return Appodeal.isLoaded(Appodeal.REWARDED_VIDEO);
        }

        public override bool IsBannerReady()
        {
            return Appodeal.isLoaded(Appodeal.BANNER_BOTTOM);
        }

        public override bool ProvideInterstitial(string id, Action<bool> callback)
        {
            return Show(Appodeal.INTERSTITIAL, id, id, callback);
        }

        public override bool ProvideRewarded(string placement, Action<bool> callback)
        {
            _rewardedFinished = false;
            return Show(Appodeal.REWARDED_VIDEO, "Rewarded", placement, callback);
        }

        /// <summary>
        /// The callback hears at once whether the banner is shown; a banner has no end.
        /// </summary>
        public override bool ProvideBanner(Action<bool> callback)
        {
            bool shown = Appodeal.show(Appodeal.BANNER_BOTTOM, "default");
            callback?.Invoke(shown);
            return shown;
        }

        public override void HideBanner()
        {
            Appodeal.hide(Appodeal.BANNER_BOTTOM);
        }

        /// <summary>
        /// The show's callback is kept before the SDK is asked, as the SDK may answer at once; an
        /// ad that cannot show answers false straight away.
        /// </summary>
        private bool Show(int adType, string id, string placement, Action<bool> callback)
        {
            _callback = callback;
            _currentId = id;
            _currentPlacement = placement;
            if (Appodeal.show(adType, placement))
            {
                return true;
            }
            _callback = null;
            callback?.Invoke(false);
            return false;
        }

        private void Ended(AdType type, AdStatus status)
        {
            Action<bool> callback = _callback;
            _callback = null;
            _adFlowController.AdEnded(_currentId, type, status, _currentPlacement);
            callback?.Invoke(status == AdStatus.Completed);
        }

        public void onInterstitialLoaded(bool isPrecache)
        {
            _adFlowController.AdReady(AdType.Interstitial);
        }

        public void onInterstitialShown()
        {
            _adFlowController.AdStarted(AdType.Interstitial);
        }

        public void onInterstitialClosed()
        {
            Ended(AdType.Interstitial, AdStatus.Completed);
        }

        public void onRewardedVideoLoaded(bool isPrecache)
        {
            _adFlowController.AdReady(AdType.Rewarded);
            OnRewardedVideoLoaded?.Invoke();
        }

        public void onRewardedVideoShown()
        {
            _adFlowController.AdStarted(AdType.Rewarded);
        }

        public void onRewardedVideoFinished(double amount, string name)
        {
            _rewardedFinished = true;
        }

        /// <summary>
        /// Closed before the reward counts as skipped.
        /// </summary>
        public void onRewardedVideoClosed(bool finished)
        {
            Ended(AdType.Rewarded, finished || _rewardedFinished ? AdStatus.Completed : AdStatus.Skipped);
        }

        public void onBannerLoaded(bool isPrecache)
        {
            _adFlowController.AdReady(AdType.Banner);
        }

        public void onBannerShown()
        {
        }
    }
}
