/*
 * Holds the string keys under which persistent player data is stored and read; every value starts
 * with tbs., and many start with tbs.meta. Field names and values do not always match, for example
 * gamesPlayedCount holds tbs.gamesPlayed, so the value is what identifies the stored entry. As
 * const fields the values are compiled into callers, and changing one makes reads and writes use a
 * different key than earlier saves.
 */
namespace Zalvevex
{
    public static class SaveKeys
    {
        public const string level = "tbs.meta.level";
        public const string topScore = "tbs.meta.topScore";
        public const string topDistance = "tbs.meta.topDistance";
        public const string ratedUs = "tbs.meta.ratedUs";
        public const string lastRateUsShownDate = "tbs.meta.lastRateUsShownDate";
        public const string metaLevel = "tbs.meta.metaLevel";
        public const string currency = "tbs.meta.currency";
        public const string startingGameSate = "tbs.startingGameState";
        public const string currentSkin = "tbs.meta.currentSkin";
        public const string unlockedSkins = "tbs.meta.unlockedSkins";
        public const string initialOfferAvailable = "tbs.meta.initialOfferAvailable";
        public const string initialExpirationDate = "tbs.meta.initialExpirationDate";
        public const string userId = "tbs.meta.userId";
        public const string roundsFinished = "tbs.meta.roundsFinished";
        /// <summary>
        /// Notification flags use a tbs.notifications. prefix rather than tbs.meta.
        /// </summary>
        public const string notificationsEnabled = "tbs.notifications.enabled";
        public const string notificationsAsk = "tbs.notifications.ask";
        public const string localSaveVersion = "tbs.localSaveVersion";
        public const string cloudSaveVersion = "tbs.cloudSaveVersion";
        public const string sessionsCount = "tbs.sessionsCount";
        public const string gamesPlayedCount = "tbs.gamesPlayed";
        public const string adsWatched = "tbs.meta.adsWatched";
        public const string consecutiveDaysPlayed = "tbs.consecutiveDaysPlayed";
        public const string dateOfLastGame = "tbs.dateOfLastGame";
        public const string noOfDirectionChanges = "tbs.noOfDirectionChanges";
        public const string biggestFrenzyChain = "tbs.biggestFrenzyChain";
        public const string trapsAvoided = "tbs.trapsAvoided";
        /// <summary>
        /// Per-skin format keys: filling {0} with 3, for example through string.Format, yields
        /// tbs.skins.3_unlocked here and tbs.skins.3_seen for seenSkinFormat.
        /// </summary>
        public const string unlockedSkinFormat = "tbs.skins.{0}_unlocked";
        public const string seenSkinFormat = "tbs.skins.{0}_seen";
        public const string totalDistance = "tbs.meta.totalDistance";
        public const string totalRevivesUsed = "tbs.meta.totalRevivesUsed";
        public const string totalEnemiesKilled = "tbs.totalEnemiesKilled";
        public const string installationDate = "tbs.installDate";
    }
}
