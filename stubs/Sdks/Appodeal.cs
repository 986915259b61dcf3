// Stand-in for the Appodeal ads SDK (AppodealAds.Unity.Api/Common): every ad type is loaded after initialize; a shown interstitial or rewarded video is the ad network's screen over the game (an open NativeDialog, "[Ad] Rewarded <Close>"), which ends by itself, finished, after Appodeal.adLength (3 s) of game time, or is closed early by its Close.
using System.Collections.Generic;
using AppodealAds.Unity.Common;
using SdkStandIns;
using UnityEngine;

namespace AppodealAds.Unity.Common {

    public interface IInterstitialAdListener {
        void onInterstitialLoaded(bool isPrecache);
        void onInterstitialShown();
        void onInterstitialClosed();
    }

    public interface IRewardedVideoAdListener {
        void onRewardedVideoLoaded(bool isPrecache);
        void onRewardedVideoShown();
        void onRewardedVideoFinished(double amount, string name);
        void onRewardedVideoClosed(bool finished);
    }

    public interface IBannerAdListener {
        void onBannerLoaded(bool isPrecache);
        void onBannerShown();
    }
}

namespace AppodealAds.Unity.Api {

    /// <summary>
    /// No ad network: initialize marks the given ad types loaded (the listeners hear it in the next
    /// frame). What was asked is kept in the public record fields for tests and the host.
    /// </summary>
    public static class Appodeal {
        public const int INTERSTITIAL = 1;
        public const int BANNER_BOTTOM = 2;
        public const int REWARDED_VIDEO = 4;

        /// <summary>Record: ad types initialised, types loaded now, shows asked (type, placement), banner on screen.</summary>
        public static int initializedAdTypes;
        public static int loadedAdTypes;
        public static readonly List<KeyValuePair<int, string>> shows = new List<KeyValuePair<int, string>>();
        public static bool bannerVisible;
        /// <summary>Game seconds that a shown interstitial or rewarded video plays before it ends by itself.</summary>
        public const float adLength = 3f;

        static IInterstitialAdListener _interstitial;
        static IRewardedVideoAdListener _rewarded;
        static IBannerAdListener _banner;

        static int _announced;

        public static void setInterstitialCallbacks(IInterstitialAdListener listener) { _interstitial = listener; _announced &= ~INTERSTITIAL; }
        public static void setRewardedVideoCallbacks(IRewardedVideoAdListener listener) { _rewarded = listener; _announced &= ~REWARDED_VIDEO; }
        public static void setBannerCallbacks(IBannerAdListener listener) { _banner = listener; _announced &= ~BANNER_BOTTOM; }

        public static void disableNetwork(string network) { }
        public static void disableWriteExternalStoragePermissionCheck() { }

        public static void initialize(string appKey, int adTypes, bool hasConsent) {
            initializedAdTypes |= adTypes;
            NextFrame.Run(() => Load(adTypes));
        }

        public static void setAutoCache(int adTypes, bool autoCache) { }
        public static void cache(int adTypes) { }

        public static bool isLoaded(int adTypes) { return (loadedAdTypes & adTypes) == adTypes && adTypes != 0; }

        // Each listener hears once that its ad type is loaded (again after every show of that type).
        static void Load(int adTypes) {
            adTypes &= initializedAdTypes;
            loadedAdTypes |= adTypes;
            int tell = adTypes & ~_announced;
            if ((tell & INTERSTITIAL) != 0 && _interstitial != null) { _announced |= INTERSTITIAL; _interstitial.onInterstitialLoaded(false); }
            if ((tell & REWARDED_VIDEO) != 0 && _rewarded != null) { _announced |= REWARDED_VIDEO; _rewarded.onRewardedVideoLoaded(false); }
            if ((tell & BANNER_BOTTOM) != 0 && _banner != null) { _announced |= BANNER_BOTTOM; _banner.onBannerLoaded(false); }
        }

        /// <summary>
        /// Shows a loaded ad: next frame the listener hears shown; an interstitial or rewarded video
        /// stays on screen until it ends or its Close is pressed, and is then loaded again.
        /// </summary>
        public static bool show(int adTypes, string placement) {
            if (!isLoaded(adTypes)) return false;
            shows.Add(new KeyValuePair<int, string>(adTypes, placement));
            if ((adTypes & BANNER_BOTTOM) != 0) {
                bannerVisible = true;
                NextFrame.Run(() => { if (_banner != null) _banner.onBannerShown(); });
            }
            int fullScreen = adTypes & (INTERSTITIAL | REWARDED_VIDEO);
            if (fullScreen == 0) return true;
            loadedAdTypes &= ~fullScreen;
            _announced &= ~fullScreen;
            var ad = new NativeDialog("Ad", (fullScreen & REWARDED_VIDEO) != 0 ? "Rewarded" : "Interstitial", new[] { "Close" }, index => Closed(fullScreen, false));
            NextFrame.Run(() => {
                if ((fullScreen & INTERSTITIAL) != 0 && _interstitial != null) _interstitial.onInterstitialShown();
                if ((fullScreen & REWARDED_VIDEO) != 0 && _rewarded != null) _rewarded.onRewardedVideoShown();
                Play(ad, adLength, fullScreen);
            });
            return true;
        }

        // Counts the ad's game time down a frame at a time; at the end it closes, finished.
        static void Play(NativeDialog ad, float left, int fullScreen) {
            NextFrame.Run(() => {
                if (!NativeDialog.open.Contains(ad)) return;
                left -= Time.unscaledDeltaTime;
                if (left > 0) { Play(ad, left, fullScreen); return; }
                NativeDialog.open.Remove(ad);
                Closed(fullScreen, true);
            });
        }

        static void Closed(int fullScreen, bool finished) {
            if ((fullScreen & INTERSTITIAL) != 0 && _interstitial != null) _interstitial.onInterstitialClosed();
            if ((fullScreen & REWARDED_VIDEO) != 0 && _rewarded != null) {
                if (finished) _rewarded.onRewardedVideoFinished(1, "reward");
                _rewarded.onRewardedVideoClosed(finished);
            }
            Load(fullScreen);
        }

        public static void hide(int adTypes) {
            if ((adTypes & BANNER_BOTTOM) != 0) bannerVisible = false;
        }
    }
}
