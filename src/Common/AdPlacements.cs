/*
 * Groups placement name strings of the kind IAdService's show methods take. As const fields, the
 * values are copied into calling code at compile time, so changing one needs dependent code
 * rebuilt before callers pass the new name.
 */
namespace Zalvevex.Common
{
    public static class AdPlacements
    {
	    public const string defaultPlacement = "default";
	    public const string addQuest = "AddQuest";
        public const string replaceQuest = "ReplaceQuest";
        public const string doubleCoins = "DoubleCoins";
        public const string initialOffer = "InitialOffer";
        public const string reviveAd = "Revive";
        public const string dailyCurrencyAd = "DailyCurrency";
        public const string interstitial = "Interstitial";
        public const string doubleQuestsReward = "DoubleQuestsReward";
        public const string startup = "Startup";
        public const string firstGameOver = "FirstGameOver";
        public const string gameOver = "GameOver";
    }
}
