/*
 * Asset, created from the editor menu, holding the numbers and switches that pace game-over,
 * first-game-over and startup interstitials and banners.
 */
using UnityEngine;

namespace Zalvevex
{
    [CreateAssetMenu(menuName = "Config/Ads Config")]
    public class AdConfig : ScriptableObject
    {
        [Header("Game over interstitials")]
        public int minScoreToShowInterstitials;

        /// <summary>
        /// AdFlowController allows a game-over interstitial only when the games since the last one
        /// strictly exceed this value.
        /// </summary>
        public int minGamesBetweenIntestitials;
        public int minTimeBetweenInterstitials;
        public int initialTimeBeforeInterstitial;
        public int noAdGamesAfterRewarded;

        [Header("Other interstitials")]
        public bool showFirstGameOverInterstitial;

        public int minSessionsForFirstGameOverInterstitial;
        public bool showStartupInterstitial;
        public int minSessionsForStartupInterstitial;

        [Header("Banner")]
        public float timeBeetweenBanners;
    }
}
