// Stand-in for the Appodeal ads SDK (AppodealAds.Unity.Api/Common): every ad type is loaded after initialize; show raises shown/finished/closed in the next frame.
using System.Collections.Generic;
using AppodealAds.Unity.Common;
using SdkStandIns;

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
        /// Shows a loaded ad: next frame the listener hears shown, then (rewarded) finished and
        /// closed; an interstitial or rewarded video is then loaded again.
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
            NextFrame.Run(() => {
                if ((fullScreen & INTERSTITIAL) != 0 && _interstitial != null) {
                    _interstitial.onInterstitialShown();
                    _interstitial.onInterstitialClosed();
                }
                if ((fullScreen & REWARDED_VIDEO) != 0 && _rewarded != null) {
                    _rewarded.onRewardedVideoShown();
                    _rewarded.onRewardedVideoFinished(1, "reward");
                    _rewarded.onRewardedVideoClosed(true);
                }
                Load(fullScreen);
            });
            return true;
        }

        public static void hide(int adTypes) {
            if ((adTypes & BANNER_BOTTOM) != 0) bannerVisible = false;
        }
    }
}
