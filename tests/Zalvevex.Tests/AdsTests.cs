using System;
using System.Linq;
using AppodealAds.Unity.Api;
using UnityEngine;
using Xunit;
using Zalvevex.Common;
using Zalvevex.Host;
using Zenject;

namespace Zalvevex.Tests
{
    /// <summary>Ads, the ad-watched currency, purchases and the starter offer.</summary>
    public class AdsTests
    {
        static Contexts C => Play.Contexts;

        static int Shown(int type, string placement) => Appodeal.shows.Count(s => s.Key == type && s.Value == placement);

        /// <summary>
        /// A round from the menu (the starter offer's popup closed first), ended with the pause
        /// modal's QUIT, back to the menu; an interstitial shown there plays to its end.
        /// </summary>
        static void QuitRound(GameHost game)
        {
            game.Click("CloseOffer");
            Play.Round(game);
            game.Click("Pause");
            game.Click("QUIT");
            game.Wait(1f);
            game.Click("Restart");
            game.Wait(1f);
            if (NativeDialog.open.Count > 0) game.Wait(Appodeal.adLength);
        }

        class Store
        {
            [Inject] public IInAppProvider provider;
            [Inject] public InAppService service;
        }

        [Fact]
        public void InterstitialsFollowTheAdConfig()
        {
            var startup = Shown(Appodeal.INTERSTITIAL, "Startup");
            var game = Play.Boot();
            var data = Application.persistentDataPath;
            Assert.True(Appodeal.bannerVisible);
            var interstitials = Shown(Appodeal.INTERSTITIAL, "Interstitial");

            // No interstitial after the first run (showFirstGameOverInterstitial is off), then one
            // once more than minGamesBetweenIntestitials (3) runs have ended since.
            for (var round = 1; round <= 3; round++) QuitRound(game);
            Assert.Equal(interstitials, Shown(Appodeal.INTERSTITIAL, "Interstitial"));
            QuitRound(game);
            Assert.Equal(4, C.meta.roundsFinished.value);
            Assert.Equal(interstitials + 1, Shown(Appodeal.INTERSTITIAL, "Interstitial"));
            Assert.Equal(startup, Shown(Appodeal.INTERSTITIAL, "Startup"));
            game.Quit();

            // The second session, with finished runs behind it, opens with the startup interstitial.
            Play.Boot(data);
            Assert.True(C.meta.sessionsCount.value >= 2);
            Assert.Equal(startup + 1, Shown(Appodeal.INTERSTITIAL, "Startup"));
        }

        [Fact]
        public void AServedRemoteValueSetsTheGamesBetweenInterstitials()
        {
            var game = Play.BootServing("{\"interstitials.minGamesBetween\": 1}");
            var interstitials = Shown(Appodeal.INTERSTITIAL, "Interstitial");
            QuitRound(game);
            QuitRound(game);
            Assert.Equal(interstitials + 1, Shown(Appodeal.INTERSTITIAL, "Interstitial"));
        }

        [Fact]
        public void ARewardedAdHoldsBackTheNextInterstitial()
        {
            var game = Play.Boot();
            for (var round = 1; round <= 3; round++) QuitRound(game);
            var interstitials = Shown(Appodeal.INTERSTITIAL, "Interstitial");

            // Watching an ad for the ad currency: a rewarded "Skin" ad, counted once it has finished.
            var skin = Shown(Appodeal.REWARDED_VIDEO, "Skin");
            game.Click("CloseOffer");
            Assert.True(game.Click("WatchAd"));
            game.Wait(3.5f); // the ad to its end
            Assert.Equal(skin + 1, Shown(Appodeal.REWARDED_VIDEO, "Skin"));
            Assert.Equal(1, C.meta.adsWatched.value);
            Assert.Contains("[TopBar] AdsWatched=1", game.Screen());

            QuitRound(game);
            Assert.Equal(interstitials, Shown(Appodeal.INTERSTITIAL, "Interstitial"));
        }

        [Fact]
        public void BuyingRemoveAdsFailsWithTheStoresMessage()
        {
            var game = Play.Boot();

            Assert.True(game.Click("RemoveAds"));

            Assert.Contains("Content=The purchase could not be completed.", game.Screen());
            Assert.False(C.meta.hasRemoveAds);
            Assert.True(Appodeal.bannerVisible);
            // The restore button hides itself when injected; nothing in the game asks the store to restore.
            Assert.False(game.Click("RestorePurchases"));
        }

        [Fact]
        public void OwningRemoveAdsHidesTheBannerAndItsButton()
        {
            var game = Play.Boot();
            Assert.True(Appodeal.bannerVisible);

            // The store never answers paid; the test stands in for a paid answer.
            var store = new Store();
            UnityEngine.Object.FindObjectOfType<SceneContext>().Container.Inject(store);
            ((TestInAppProvider)store.provider).ConfirmPurchase("noads");
            game.Wait(0.5f);

            Assert.True(C.meta.hasRemoveAds);
            Assert.False(Appodeal.bannerVisible);
            Assert.False(game.Click("RemoveAds"));
            var interstitials = Shown(Appodeal.INTERSTITIAL, "Interstitial");
            for (var round = 1; round <= 5; round++) QuitRound(game);
            Assert.Equal(interstitials, Shown(Appodeal.INTERSTITIAL, "Interstitial"));
        }

        [Fact]
        public void TheStarterOfferComesAfterThreeRoundsAndGoesWhenItExpires()
        {
            var game = Play.Boot();
            var offers = C.meta.GetGroup(MetaMatcher.ActiveInitialOffer);
            QuitRound(game);
            QuitRound(game);
            Assert.Equal(0, offers.count);

            QuitRound(game);
            Assert.Equal(1, offers.count);
            var offer = offers.GetSingleEntity();
            Assert.InRange((offer.initialOfferExpirationTime.value - DateTime.Now).TotalMinutes, 59, 60);
            Assert.Contains("[StarterOfferPopup] OfferSkin=Knight", game.Screen());
            Assert.False(game.Click("Start"));
            Assert.True(game.Click("CloseOffer"));
            Assert.Contains("OfferTime= 59m", game.Screen());
            var reminder = GameObject.Find("StarterOffer").GetComponent<CanvasGroup>();
            Assert.Equal(1f, reminder.alpha);

            // The menu shows the offer again after rounds 4 and 5; one click asks the store once.
            QuitRound(game);
            QuitRound(game);
            var store = new Store();
            UnityEngine.Object.FindObjectOfType<SceneContext>().Container.Inject(store);
            var purchases = 0;
            store.service.OnPurchaseFailed.Add(id => purchases++);
            Assert.True(game.Click("StarterOffer"));
            Assert.True(game.Click("BuyOffer"));
            Assert.Contains("Content=The purchase could not be completed.", game.Screen());
            Assert.Equal(1, purchases);
            Assert.Equal(1, offers.count);
            game.Click("Close");
            game.Click("CloseOffer");

            // The hour is up.
            offer.ReplaceInitialOfferExpirationTime(DateTime.Now);
            game.Wait(0.5f);

            Assert.Equal(0, offers.count);
            Assert.Equal(0f, reminder.alpha);
            QuitRound(game);
            Assert.Equal(0, offers.count);
        }
    }
}
