/*
 * Decides when interstitial, banner and rewarded ads may be shown, and forwards approved requests
 * to the injected AdProvider. Pacing lives in private counters and timestamps: game endings
 * reported through the state listener raise the game counters, a triggered interstitial resets the
 * game count and timestamp, and an accepted rewarded request blocks interstitials until enough
 * game endings lift it. The lifecycle methods AdReady, AdStarted and AdEnded each create a meta
 * entity for their stage and flag entities of the same ad type from the prior stage for
 * destruction. AdEnded measures the ad's duration from the time stored by the last AdStarted call.
 */
using System;
using Entitas;
using Zalvevex.Common;
using UnityEngine;
using Zenject;

namespace Zalvevex
{
    public class AdFlowController : IAdFlowController, IGameStateListener
    {
        private AdProvider _adProvider;
        /// <summary>
        /// Counts game endings and triggered interstitials since the last accepted rewarded
        /// request; once it exceeds noAdGamesAfterRewarded the rewarded block is lifted.
        /// </summary>
        private int _interstitialsWithoutRewardedAd;
        /// <summary>
        /// Game endings since the last interstitial; it starts at 0, so the first regular game-over
        /// interstitial needs minGamesBetweenIntestitials + 1 endings.
        /// </summary>
        private int _gamesSinceLastInterstitial;
        /// <summary>
        /// Real-time seconds of the last interstitial; it is 0 at start, so the first time gap is
        /// measured from app launch.
        /// </summary>
        private float _lastInterstitialTime;
        private float _lastBannerTime;

        private bool _recentlyWatchedRewardedAd;

        private float _adStartedTime;
        private bool _lastRunValid;
        /// <summary>
        /// True on non-first runs until an interstitial is triggered, and while true the time gap
        /// is initialTimeBeforeInterstitial instead of minTimeBetweenInterstitials.
        /// </summary>
        private bool _isInitialAdDelay;

        [Inject] private readonly Contexts _contexts;
        [Inject] private readonly AnalyticsService _analyticsService;
        [Inject] private readonly FirstRunService _firstRunService;
        [Inject] private readonly AdConfig _adConfig;

        public BetterEvent OnRewardedVideoLoaded = new BetterEvent(10);
        public BetterEvent OnAdStarted = new BetterEvent(10);
        public BetterEvent<bool> OnAdFinished = new BetterEvent<bool>(10);
        bool _adEndEnabled = true;

        private bool _isFirstBanner = true;

        [Inject]
        protected void Init(AdProvider adProvider)
        {
            _contexts.meta.CreateEntity().AddGameStateListener(this); // Listen to run ending.
            // A first run gets no initial delay and uses minTimeBetweenInterstitials straight
            // away.
            _isInitialAdDelay = !_firstRunService.IsFirstRun;

            // Remote setting, true by default, that decides whether AdEnded records an AdEndData
            // entity.
            _adEndEnabled = UnityEngine.RemoteSettings.GetBool("analytics.adEndEnabled", true);
            _adProvider = adProvider;
            // Shares this event object with the provider, so listeners added to it here are the
            // ones the provider's object carries.
            _adProvider.OnRewardedVideoLoaded = OnRewardedVideoLoaded;
        }

        public void StateChanged(GameState prev, GameState current)
        {
            if (current == GameState.GameOver || current == GameState.StageCompleted)
            {
                _lastRunValid = true;
                _gamesSinceLastInterstitial++;
                _interstitialsWithoutRewardedAd++;
                // Example: with noAdGamesAfterRewarded 2, the block set by RequestRewardedAd lifts
                // on the third game ending after it, when the counter reaches 3 > 2.
                if (_interstitialsWithoutRewardedAd > _adConfig.noAdGamesAfterRewarded)
                    ResetRecentlyWatchRewardedAd();
            }
        }

        public bool TriggerInterstitial(string adPlacement, Action<bool> callback = null)
        {
            // A roundsFinished of exactly 1 uses the first-game-over rules; every other count uses
            // the regular pacing rules.
            bool shouldDisplay = _contexts.meta.roundsFinished.value == 1
                ? ShouldDisplayFirstGameOverInterstitial()
                : ShouldDisplayGameOverInterstitial();
            if (!shouldDisplay)
            {
                callback?.Invoke(false);
                return false;
            }

            // This bookkeeping runs before the provider call and whatever the provider returns;
            // the callback goes to the provider rather than being invoked here.
            _isInitialAdDelay = false;
            _interstitialsWithoutRewardedAd++;
            _gamesSinceLastInterstitial = 0;
            _lastInterstitialTime = Time.realtimeSinceStartup;
            _analyticsService.LogEvent("interstitial_ad_request", "placement", adPlacement);
            // The provider gets the fixed placement "Interstitial"; adPlacement only reaches
            // analytics.
            return _adProvider.ProvideInterstitial("Interstitial", callback);
        }

        /// <summary>
        /// Restarts the interstitial time gap; AdEnded calls it after any completed ad, rewarded
        /// ones included.
        /// </summary>
        public void ResetLastInterstitial()
        {
            _lastInterstitialTime = Time.realtimeSinceStartup;
        }

        public bool TriggerStartupInterstitial(Action<bool> callback = null)
        {
            if (!ShouldDisplayStartupInterstitial())
            {
                callback?.Invoke(false);
                return false;
            }

            _analyticsService.LogEvent("interstitial_ad_request", "ad_placement", "Startup");
            return _adProvider.ProvideInterstitial("Startup", callback);
        }

        public bool ShouldDisplayGameOverInterstitial()
        {
            // Example: gap 90, last interstitial at 100 s, now 185 s: 100 < 95 is false, so none
            // until just past 190 s.
            bool enoughTimeBetweenInterstitials =
                _lastInterstitialTime < (Time.realtimeSinceStartup - (_isInitialAdDelay
                    ? _adConfig.initialTimeBeforeInterstitial
                    : _adConfig.minTimeBetweenInterstitials));
            // Strictly greater: with a minimum of 2, the third game ending since the last
            // interstitial is the first eligible one.
            bool enoughGamesBetweenInterstitials = _gamesSinceLastInterstitial > _adConfig.minGamesBetweenIntestitials;

            return ShouldDisplayInterstitial() &&
                   enoughGamesBetweenInterstitials &&
                   enoughTimeBetweenInterstitials;
        }

        public bool ShouldDisplayFirstGameOverInterstitial()
        {
            return ShouldDisplayInterstitial() &&
                   _contexts.meta.roundsFinished.value >= 1 &&
                   _contexts.meta.sessionsCount.value >= _adConfig.minSessionsForFirstGameOverInterstitial &&
                   _adConfig.showFirstGameOverInterstitial;
        }

        public bool ShouldDisplayStartupInterstitial()
        {
            return ShouldDisplayInterstitial() &&
                   _contexts.meta.roundsFinished.value > 0 &&
                   _contexts.meta.sessionsCount.value >= _adConfig.minSessionsForStartupInterstitial &&
                   _adConfig.showStartupInterstitial;
        }

        private bool ShouldDisplayInterstitial()
        {
            // Shared gate for every interstitial kind: the provider has one ready, no rewarded
            // block is active and no RemoveAds component exists.
            return _adProvider.IsInterstitialReady()
                   && !DidRecentlyWatchRewardedAd()
                   && !RemovedAds();
        }

        private bool ShouldUpdateBanner()
        {
            return _isFirstBanner;
        }

        private bool RemovedAds()
        {
            return _contexts.meta.hasRemoveAds;
        }

        public bool IsAdReady(AdProvider.AdType adType)
        {
            switch (adType)
            {
                case AdProvider.AdType.Interstitial:
                    return _adProvider.IsInterstitialReady();

                // Skipable ads share rewarded readiness; types not listed here report false.
                case AdProvider.AdType.Rewarded:
                case AdProvider.AdType.Skipable:
                    return _adProvider.IsRewardedReady();

                case AdProvider.AdType.Banner:
                    return _adProvider.IsBannerReady();

                default:
                    return false;
            }
        }

        public bool RequestBanner(Action<bool> callback = null)
        {
            // Only the first call on this instance can reach the provider; later calls, and any
            // call once ads are removed, answer false at once.
            if (!_isFirstBanner || RemovedAds())
            {
                callback?.Invoke(false);
                return false;
            }

            // Sets the unique FirstBannerShawn flag before the provider call, whether or not the
            // banner then shows.
            _contexts.meta.isFirstBannerShawn = true;

            _isFirstBanner = false;
            _lastBannerTime = Time.time;
            _analyticsService.LogEvent("banner_ad_request");
            return _adProvider.ProvideBanner(callback);
        }

        public void HideBanner()
        {
            _adProvider.HideBanner();
        }

        public bool RequestRewardedAd(string placement, Action<bool> callback = null)
        {
            _analyticsService.LogEvent("rewarded_ad_request", "placement", placement);
            bool ok = _adProvider.ProvideRewarded(placement, callback);
            // Only an accepted request sets the rewarded block and restarts the counter that
            // StateChanged uses to lift it.
            if (ok)
            {
                _recentlyWatchedRewardedAd = true;
                _interstitialsWithoutRewardedAd = 0;
            }

            return ok;
        }

        public bool DidRecentlyWatchRewardedAd()
        {
            return _recentlyWatchedRewardedAd;
        }

        public void ResetRecentlyWatchRewardedAd()
        {
            _recentlyWatchedRewardedAd = false;
        }

        public void SignToAdEvents(Action onAdStarted, Action<bool> onAdEnded)
        {
            OnAdStarted.Add(onAdStarted);
            OnAdFinished.Add(onAdEnded);
        }

        public void AdEnded(string id, AdProvider.AdType type, AdProvider.AdStatus status, string placement)
        {
            // Retires the AdStart entities of this ad type; those of other types stay.
            var startEntities = _contexts.meta.GetEntities(MetaMatcher.AdStart);
            foreach (var entity in startEntities)
            {
                if (entity.hasAdStart && entity.adStart.adType == type)
                {
                    entity.flagDestroy = true;
                }
            }

            if (status == AdProvider.AdStatus.Completed)
            {
                ResetLastInterstitial();
            }

            // Seconds since the most recent AdStarted call of any ad type.
            var timeSinceLaunch = Time.realtimeSinceStartup - _adStartedTime;
            // Listeners receive true only for Completed status.
            OnAdFinished.Invoke(status == AdProvider.AdStatus.Completed);

            if (_adEndEnabled)
                _contexts.meta.CreateEntity().AddAdEndData(id, type, status, placement, timeSinceLaunch);
        }

        public void AdStarted(AdProvider.AdType type)
        {
            var readyEntities = _contexts.meta.GetEntities(MetaMatcher.AdReady);
            foreach (var entity in readyEntities)
            {
                if (entity.hasAdReady && entity.adReady.adType == type)
                {
                    entity.flagDestroy = true;
                }
            }

            OnAdStarted.Invoke();

            _adStartedTime = Time.realtimeSinceStartup;
            _contexts.meta.CreateEntity().AddAdStart(type);
        }

        public void AdReady(AdProvider.AdType type)
        {
            // Retires the earlier AdEndData of this type before announcing readiness again.
            var endEntities = _contexts.meta.GetEntities(MetaMatcher.AdEndData);
            foreach (var entity in endEntities)
            {
                if (entity.hasAdEndData && entity.adEndData.type == type)
                {
                    entity.flagDestroy = true;
                }
            }

            _contexts.meta.CreateEntity().AddAdReady(type);
        }

        public void NotifyRoundFinished(int score = 0)
        {
        }
    }
}
