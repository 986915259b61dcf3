/// <summary>
/// Gives every Meta-context component a fixed slot number and keeps two arrays, componentNames and
/// componentTypes, whose entry at position i describes the component whose constant equals i. Code
/// that touches a component passes one of these constants as the slot index. RequestsEntity follows
/// the same pattern with RequestsComponentsLookup. Nothing here is computed at run time: the three
/// lists line up only because they are written in the same order.
/// </summary>
public static class MetaComponentsLookup {
    /// <summary>
    /// The indexes run from 0 to 93 with no gaps. Moving, adding or removing one shifts every later
    /// slot, so this list, componentNames and componentTypes must all change together.
    /// </summary>
    public const int AdsWatchedListener = 0;
    /// <summary>
    /// A listener slot is not placed next to the component it is named after:
    /// ConsecutiveDaysListener is 1 while ConsecutiveDays is 21. Never derive a listener index from
    /// its component's index.
    /// </summary>
    public const int ConsecutiveDaysListener = 1;
    public const int NotSeenListener = 2;
    /// <summary>
    /// NotSeenRemovedListener has a slot of its own at 3, apart from NotSeenListener at 2, while
    /// NotSeen itself is at 42.
    /// </summary>
    public const int NotSeenRemovedListener = 3;
    public const int NumberOfGamesListener = 4;
    public const int RemoveAdsListener = 5;
    /// <summary>
    /// AdEndData opens the run of Zalvevex types, which continues up to UserId at 88. Entries 0 to
    /// 5 are types listed without a namespace.
    /// </summary>
    public const int AdEndData = 6;
    public const int AdReady = 7;
    /// <summary>
    /// DoubleAdSCReward and RewardedAdReadyListener are Zalvevex.Ads types, yet they sit between
    /// AdReady and AdStart, which are directly in Zalvevex. Slot order therefore does not keep each
    /// namespace together.
    /// </summary>
    public const int DoubleAdSCReward = 8;
    public const int RewardedAdReadyListener = 9;
    public const int AdStart = 10;
    public const int AdsWatched = 11;
    public const int BestScore = 12;
    /// <summary>
    /// Slots 13 to 18 all hold Zalvevex.Board types: Biome, PerlinSeed and four spawn-condition
    /// components.
    /// </summary>
    public const int Biome = 13;
    public const int CountSpawnCondition = 14;
    public const int DistanceIntervalSpawnCondition = 15;
    public const int GlobalZoneIntervalSpawnCondition = 16;
    public const int PerlinSeed = 17;
    public const int ZoneIntervalSpawnCondition = 18;
    /// <summary>
    /// This listener is stored in the Meta context, while the flag with the matching name,
    /// isChangeColorsRequest, lives on RequestsEntity under
    /// RequestsComponentsLookup.ChangeColorsRequest.
    /// </summary>
    public const int ChangeColorsRequestListener = 19;
    public const int CloudSaveSyncCompleted = 20;
    public const int ConsecutiveDays = 21;
    public const int CurrentDistanceScore = 22;
    public const int CurrentKillScore = 23;
    public const int CurrentLevelConfig = 24;
    /// <summary>
    /// Zalvevex.DestroyComponent is also the type behind flagDestroy on RequestsEntity, but each
    /// context has its own lookup. Slot 25 is valid only on Meta entities; Requests entities must
    /// use RequestsComponentsLookup.Destroy.
    /// </summary>
    public const int Destroy = 25;
    /// <summary>
    /// ExtraLifeCount and InvincibilityCount come from Zalvevex.Effect.Pickup. The similarly named
    /// ExtraLifesRequest and InvincibilityRequest are different types in the Requests context.
    /// </summary>
    public const int ExtraLifeCount = 26;
    public const int InvincibilityCount = 27;
    public const int FirstBannerShawn = 28;
    public const int FirstSession = 29;
    public const int GameState = 30;
    /// <summary>
    /// GameState at 30 and GameStateListener at 31 are adjacent, unlike most pairs of a component
    /// and its listener in this table.
    /// </summary>
    public const int GameStateListener = 31;
    /// <summary>
    /// Slots 32 to 37 hold the six Zalvevex.GameVersion types.
    /// </summary>
    public const int GameVersion = 32;
    public const int IsGameVersionSupported = 33;
    public const int IsNewestVersion = 34;
    public const int NewestVersion = 35;
    public const int NewestVersionForceDate = 36;
    public const int PreviousVersion = 37;
    public const int InAppStoreReady = 38;
    /// <summary>
    /// Slots 39 to 41 hold the Zalvevex.InitialOffer types and 42 to 45 the
    /// Zalvevex.Inventory.Skins types. Unlocked at 44 has its listener far away, at 93.
    /// </summary>
    public const int ActiveInitialOffer = 39;
    public const int HasBeenShown = 40;
    public const int InitialOfferExpirationTime = 41;
    public const int NotSeen = 42;
    public const int Skin = 43;
    public const int Unlocked = 44;
    public const int UnlockedSkinCache = 45;
    public const int KillScoreChange = 46;
    public const int KillScoreChangeListener = 47;
    /// <summary>
    /// LevelChangedListener at 48 comes before Level at 49, so a listener slot can even precede the
    /// component it is named after.
    /// </summary>
    public const int LevelChangedListener = 48;
    /// <summary>
    /// Worked check for this row: Level is 49, componentNames[49] is "Level" and componentTypes[49]
    /// is typeof(Zalvevex.LevelComponent). All three must agree in the same way for every slot.
    /// </summary>
    public const int Level = 49;
    public const int NotificationRegister = 50;
    public const int NotificationState = 51;
    public const int NotificationStateListener = 52;
    public const int NumberOfGames = 53;
    public const int QualityLevel = 54;
    public const int QualitySource = 55;
    public const int HasRatedUs = 56;
    public const int LastRateUsShownDate = 57;
    public const int RemoveAds = 58;
    /// <summary>
    /// Slots 59 to 72 hold the fourteen Zalvevex.Revive types, ending with UsedAdRevive,
    /// UsedFreeRevive and UsedGoldRevive.
    /// </summary>
    public const int HasFreeRevive = 59;
    public const int ReviveCountdown = 60;
    public const int ReviveForAdRequest = 61;
    public const int ReviveForCurrencyRequest = 62;
    public const int ReviveForFreeRequest = 63;
    public const int RevivePrice = 64;
    public const int RevivesCount = 65;
    public const int RevivesForAdCount = 66;
    public const int RevivesForCurrencyCount = 67;
    public const int ReviveState = 68;
    public const int ReviveStateListener = 69;
    public const int UsedAdRevive = 70;
    public const int UsedFreeRevive = 71;
    public const int UsedGoldRevive = 72;
    /// <summary>
    /// RewardedAdWatched sits at 73, apart from the other ad entries (6 to 11), because the order
    /// follows the type list sorted by full name rather than by topic.
    /// </summary>
    public const int RewardedAdWatched = 73;
    /// <summary>
    /// Slots 74 to 80 hold Zalvevex.Round types. The Round slot at 89 holds a different type,
    /// Cyririx.Round.RoundComponent, so that name does not refer to this group.
    /// </summary>
    public const int Distance = 74;
    public const int DistanceListener = 75;
    public const int PreserveScore = 76;
    public const int RoundResult = 77;
    public const int RoundResultListener = 78;
    public const int RoundsFinished = 79;
    public const int Time = 80;
    /// <summary>
    /// SaveRequest is a request component kept in the Meta context, not among the slots that
    /// RequestsEntity uses.
    /// </summary>
    public const int SaveRequest = 81;
    public const int SessionsCount = 82;
    public const int StoregeReloadListener = 83;
    /// <summary>
    /// TotalDistancePassed, TotalEnemiesKilled and TotalRevivesUsed sit at 84 to 86, while their
    /// listeners are at 90 to 92.
    /// </summary>
    public const int TotalDistancePassed = 84;
    public const int TotalEnemiesKilled = 85;
    public const int TotalRevivesUsed = 86;
    public const int TutorialMilestone = 87;
    public const int UserId = 88;
    /// <summary>
    /// Round is at 89, after the Zalvevex.User entries, because its type is in the Cyririx namespace.
    /// In a sort by full name, "Cyririx" comes after every "Zalvevex" type.
    /// </summary>
    public const int Round = 89;
    /// <summary>
    /// These listener components have no namespace. Those listed at 0 to 5 sort first, but these
    /// four come last because "To" and "Un" sort after "Cyririx".
    /// </summary>
    public const int TotalDistancePassedListener = 90;
    public const int TotalEnemiesKilledListener = 91;
    public const int TotalRevivesUsedListener = 92;
    public const int UnlockedListener = 93;

    /// <summary>
    /// Sets the length of each entity's component array. It must equal the highest index plus one
    /// (93 + 1 = 94), or the highest slot is either out of range or never used.
    /// </summary>
    public const int TotalComponents = 94;

    /// <summary>
    /// Holds each component's type name without its namespace and without the Component suffix, in
    /// slot order. For example, entry 13 is "Biome" for Zalvevex.Board.BiomeComponent. It has 94
    /// entries, matching TotalComponents. The field is readonly but the array's elements are not,
    /// so writing to one changes the name reported for that slot wherever the array is read.
    /// </summary>
    public static readonly string[] componentNames = {
       "AdsWatchedListener",
       "ConsecutiveDaysListener",
       "NotSeenListener",
       "NotSeenRemovedListener",
       "NumberOfGamesListener",
       "RemoveAdsListener",
       "AdEndData",
       "AdReady",
       "DoubleAdSCReward",
       "RewardedAdReadyListener",
       "AdStart",
       "AdsWatched",
       "BestScore",
       "Biome",
       "CountSpawnCondition",
       "DistanceIntervalSpawnCondition",
       "GlobalZoneIntervalSpawnCondition",
       "PerlinSeed",
       "ZoneIntervalSpawnCondition",
       "ChangeColorsRequestListener",
       "CloudSaveSyncCompleted",
       "ConsecutiveDays",
       "CurrentDistanceScore",
       "CurrentKillScore",
       "CurrentLevelConfig",
       "Destroy",
       "ExtraLifeCount",
       "InvincibilityCount",
       "FirstBannerShawn",
       "FirstSession",
       "GameState",
       "GameStateListener",
       "GameVersion",
       "IsGameVersionSupported",
       "IsNewestVersion",
       "NewestVersion",
       "NewestVersionForceDate",
       "PreviousVersion",
       "InAppStoreReady",
       "ActiveInitialOffer",
       "HasBeenShown",
       "InitialOfferExpirationTime",
       "NotSeen",
       "Skin",
       "Unlocked",
       "UnlockedSkinCache",
       "KillScoreChange",
       "KillScoreChangeListener",
       "LevelChangedListener",
       "Level",
       "NotificationRegister",
       "NotificationState",
       "NotificationStateListener",
       "NumberOfGames",
       "QualityLevel",
       "QualitySource",
       "HasRatedUs",
       "LastRateUsShownDate",
       "RemoveAds",
       "HasFreeRevive",
       "ReviveCountdown",
       "ReviveForAdRequest",
       "ReviveForCurrencyRequest",
       "ReviveForFreeRequest",
       "RevivePrice",
       "RevivesCount",
       "RevivesForAdCount",
       "RevivesForCurrencyCount",
       "ReviveState",
       "ReviveStateListener",
       "UsedAdRevive",
       "UsedFreeRevive",
       "UsedGoldRevive",
       "RewardedAdWatched",
       "Distance",
       "DistanceListener",
       "PreserveScore",
       "RoundResult",
       "RoundResultListener",
       "RoundsFinished",
       "Time",
       "SaveRequest",
       "SessionsCount",
       "StoregeReloadListener",
       "TotalDistancePassed",
       "TotalEnemiesKilled",
       "TotalRevivesUsed",
       "TutorialMilestone",
       "UserId",
       "Round",
       "TotalDistancePassedListener",
       "TotalEnemiesKilledListener",
       "TotalRevivesUsedListener",
       "UnlockedListener"
    };

    /// <summary>
    /// Holds the component type for each slot, in the same order and again with 94 entries. If a
    /// component type is renamed or moved, its typeof entry stops compiling until it is updated.
    /// Moving an entry within the list still compiles, but it then disagrees with the constant and
    /// the name at that position.
    /// </summary>
    public static readonly System.Type[] componentTypes = {
       typeof(AdsWatchedListenerComponent),
       typeof(ConsecutiveDaysListenerComponent),
       typeof(NotSeenListenerComponent),
       typeof(NotSeenRemovedListenerComponent),
       typeof(NumberOfGamesListenerComponent),
       typeof(RemoveAdsListenerComponent),
       typeof(Zalvevex.AdEndDataComponent),
       typeof(Zalvevex.AdReadyComponent),
       typeof(Zalvevex.Ads.DoubleAdSCRewardComponent),
       typeof(Zalvevex.Ads.RewardedAdReadyListenerComponent),
       typeof(Zalvevex.AdStartComponent),
       typeof(Zalvevex.AdsWatchedComponent),
       typeof(Zalvevex.BestScoreComponent),
       typeof(Zalvevex.Board.BiomeComponent),
       typeof(Zalvevex.Board.CountSpawnConditionComponent),
       typeof(Zalvevex.Board.DistanceIntervalSpawnConditionComponent),
       typeof(Zalvevex.Board.GlobalZoneIntervalSpawnConditionComponent),
       typeof(Zalvevex.Board.PerlinSeedComponent),
       typeof(Zalvevex.Board.ZoneIntervalSpawnConditionComponent),
       typeof(Zalvevex.ChangeColorsRequestListenerComponent),
       typeof(Zalvevex.CloudSaveSyncCompletedComponent),
       typeof(Zalvevex.ConsecutiveDaysComponent),
       typeof(Zalvevex.CurrentDistanceScoreComponent),
       typeof(Zalvevex.CurrentKillScoreComponent),
       typeof(Zalvevex.CurrentLevelConfigComponent),
       typeof(Zalvevex.DestroyComponent),
       typeof(Zalvevex.Effect.Pickup.ExtraLifeCountComponent),
       typeof(Zalvevex.Effect.Pickup.InvincibilityCountComponent),
       typeof(Zalvevex.FirstBannerShawnComponent),
       typeof(Zalvevex.FirstSessionComponent),
       typeof(Zalvevex.GameStateComponent),
       typeof(Zalvevex.GameStateListenerComponent),
       typeof(Zalvevex.GameVersion.GameVersionComponent),
       typeof(Zalvevex.GameVersion.IsGameVersionSupportedComponent),
       typeof(Zalvevex.GameVersion.IsNewestVersionComponent),
       typeof(Zalvevex.GameVersion.NewestVersionComponent),
       typeof(Zalvevex.GameVersion.NewestVersionForceDateComponent),
       typeof(Zalvevex.GameVersion.PreviousVersionComponent),
       typeof(Zalvevex.InAppStoreReadyComponent),
       typeof(Zalvevex.InitialOffer.ActiveInitialOfferComponent),
       typeof(Zalvevex.InitialOffer.HasBeenShownComponent),
       typeof(Zalvevex.InitialOffer.InitialOfferExpirationTimeComponent),
       typeof(Zalvevex.Inventory.Skins.NotSeenComponent),
       typeof(Zalvevex.Inventory.Skins.SkinComponent),
       typeof(Zalvevex.Inventory.Skins.UnlockedComponent),
       typeof(Zalvevex.Inventory.Skins.UnlockedSkinCacheComponent),
       typeof(Zalvevex.KillScoreChangeComponent),
       typeof(Zalvevex.KillScoreChangeListenerComponent),
       typeof(Zalvevex.LevelChangedListenerComponent),
       typeof(Zalvevex.LevelComponent),
       typeof(Zalvevex.NotificationRegisterComponent),
       typeof(Zalvevex.NotificationStateComponent),
       typeof(Zalvevex.NotificationStateListenerComponent),
       typeof(Zalvevex.NumberOfGamesComponent),
       typeof(Zalvevex.Quality.QualityLevelComponent),
       typeof(Zalvevex.Quality.QualitySourceComponent),
       typeof(Zalvevex.RateUs.HasRatedUsComponent),
       typeof(Zalvevex.RateUs.LastRateUsShownDateComponent),
       typeof(Zalvevex.RemoveAdsComponent),
       typeof(Zalvevex.Revive.HasFreeReviveComponent),
       typeof(Zalvevex.Revive.ReviveCountdownComponent),
       typeof(Zalvevex.Revive.ReviveForAdRequestComponent),
       typeof(Zalvevex.Revive.ReviveForCurrencyRequestComponent),
       typeof(Zalvevex.Revive.ReviveForFreeRequestComponent),
       typeof(Zalvevex.Revive.RevivePriceComponent),
       typeof(Zalvevex.Revive.RevivesCountComponent),
       typeof(Zalvevex.Revive.RevivesForAdCountComponent),
       typeof(Zalvevex.Revive.RevivesForCurrencyCountComponent),
       typeof(Zalvevex.Revive.ReviveStateComponent),
       typeof(Zalvevex.Revive.ReviveStateListenerComponent),
       typeof(Zalvevex.Revive.UsedAdReviveComponent),
       typeof(Zalvevex.Revive.UsedFreeReviveComponent),
       typeof(Zalvevex.Revive.UsedGoldReviveComponent),
       typeof(Zalvevex.RewardedAdWatchedComponent),
       typeof(Zalvevex.Round.DistanceComponent),
       typeof(Zalvevex.Round.DistanceListenerComponent),
       typeof(Zalvevex.Round.PreserveScoreComponent),
       typeof(Zalvevex.Round.RoundResultComponent),
       typeof(Zalvevex.Round.RoundResultListenerComponent),
       typeof(Zalvevex.Round.RoundsFinishedComponent),
       typeof(Zalvevex.Round.TimeComponent),
       typeof(Zalvevex.SaveRequestComponent),
       typeof(Zalvevex.Session.SessionsCountComponent),
       typeof(Zalvevex.StoregeReloadListenerComponent),
       typeof(Zalvevex.TotalDistancePassedComponent),
       typeof(Zalvevex.TotalEnemiesKilledComponent),
       typeof(Zalvevex.TotalRevivesUsedComponent),
       typeof(Zalvevex.Tutorial.TutorialMilestoneComponent),
       typeof(Zalvevex.User.UserIdComponent),
       typeof(Cyririx.Round.RoundComponent),
       typeof(TotalDistancePassedListenerComponent),
       typeof(TotalEnemiesKilledListenerComponent),
       typeof(TotalRevivesUsedListenerComponent),
       typeof(UnlockedListenerComponent)
    };
}
