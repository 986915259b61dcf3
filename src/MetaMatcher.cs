/// <summary>
/// Builds and caches one Entitas matcher per MetaEntity component, each selecting the entities that
/// carry that single component, and offers helpers that combine component indices or matchers into
/// all-of and any-of matchers. Each property checks its own static field. On the first read it
/// creates an all-of matcher for one index from MetaComponentsLookup, attaches the lookup's
/// component name table so the matcher prints readable names, stores it, and returns that same
/// instance on every later read. The properties share no state beyond
/// MetaComponentsLookup.componentNames, and no call order is required, so any property can be read
/// first. The four static methods at the end build a fresh matcher on each call and cache nothing.
/// </summary>
public sealed class MetaMatcher {

    /// <summary>
    /// Backing caches for the properties below. Each is null until its property is first read, and
    /// this class never resets it, so a built matcher lasts as long as the static class does.
    /// </summary>
    static Entitas.IMatcher<MetaEntity> _matcherActiveInitialOffer;
    static Entitas.IMatcher<MetaEntity> _matcherAdEndData;
    static Entitas.IMatcher<MetaEntity> _matcherAdReady;
    static Entitas.IMatcher<MetaEntity> _matcherAdStart;
    static Entitas.IMatcher<MetaEntity> _matcherAdsWatched;
    static Entitas.IMatcher<MetaEntity> _matcherAdsWatchedListener;
    static Entitas.IMatcher<MetaEntity> _matcherBestScore;
    static Entitas.IMatcher<MetaEntity> _matcherBiome;
    static Entitas.IMatcher<MetaEntity> _matcherChangeColorsRequestListener;
    static Entitas.IMatcher<MetaEntity> _matcherCloudSaveSyncCompleted;
    static Entitas.IMatcher<MetaEntity> _matcherConsecutiveDays;
    static Entitas.IMatcher<MetaEntity> _matcherConsecutiveDaysListener;
    static Entitas.IMatcher<MetaEntity> _matcherCountSpawnCondition;
    static Entitas.IMatcher<MetaEntity> _matcherCurrentDistanceScore;
    static Entitas.IMatcher<MetaEntity> _matcherCurrentKillScore;
    static Entitas.IMatcher<MetaEntity> _matcherCurrentLevelConfig;
    static Entitas.IMatcher<MetaEntity> _matcherDestroy;
    static Entitas.IMatcher<MetaEntity> _matcherDistance;
    static Entitas.IMatcher<MetaEntity> _matcherDistanceIntervalSpawnCondition;
    static Entitas.IMatcher<MetaEntity> _matcherDistanceListener;
    static Entitas.IMatcher<MetaEntity> _matcherDoubleAdSCReward;
    static Entitas.IMatcher<MetaEntity> _matcherExtraLifeCount;
    static Entitas.IMatcher<MetaEntity> _matcherFirstBannerShawn;
    static Entitas.IMatcher<MetaEntity> _matcherFirstSession;
    static Entitas.IMatcher<MetaEntity> _matcherGameState;
    static Entitas.IMatcher<MetaEntity> _matcherGameStateListener;
    static Entitas.IMatcher<MetaEntity> _matcherGameVersion;
    static Entitas.IMatcher<MetaEntity> _matcherGlobalZoneIntervalSpawnCondition;
    static Entitas.IMatcher<MetaEntity> _matcherHasBeenShown;
    static Entitas.IMatcher<MetaEntity> _matcherHasFreeRevive;
    static Entitas.IMatcher<MetaEntity> _matcherHasRatedUs;
    static Entitas.IMatcher<MetaEntity> _matcherInAppStoreReady;
    static Entitas.IMatcher<MetaEntity> _matcherInitialOfferExpirationTime;
    static Entitas.IMatcher<MetaEntity> _matcherInvincibilityCount;
    static Entitas.IMatcher<MetaEntity> _matcherIsGameVersionSupported;
    static Entitas.IMatcher<MetaEntity> _matcherIsNewestVersion;
    static Entitas.IMatcher<MetaEntity> _matcherKillScoreChange;
    static Entitas.IMatcher<MetaEntity> _matcherKillScoreChangeListener;
    static Entitas.IMatcher<MetaEntity> _matcherLastRateUsShownDate;
    static Entitas.IMatcher<MetaEntity> _matcherLevelChangedListener;
    static Entitas.IMatcher<MetaEntity> _matcherLevel;
    static Entitas.IMatcher<MetaEntity> _matcherNewestVersion;
    static Entitas.IMatcher<MetaEntity> _matcherNewestVersionForceDate;
    static Entitas.IMatcher<MetaEntity> _matcherNotificationRegister;
    static Entitas.IMatcher<MetaEntity> _matcherNotificationState;
    static Entitas.IMatcher<MetaEntity> _matcherNotificationStateListener;
    static Entitas.IMatcher<MetaEntity> _matcherNotSeen;
    static Entitas.IMatcher<MetaEntity> _matcherNotSeenListener;
    static Entitas.IMatcher<MetaEntity> _matcherNotSeenRemovedListener;
    static Entitas.IMatcher<MetaEntity> _matcherNumberOfGames;
    static Entitas.IMatcher<MetaEntity> _matcherNumberOfGamesListener;
    static Entitas.IMatcher<MetaEntity> _matcherPerlinSeed;
    static Entitas.IMatcher<MetaEntity> _matcherPreserveScore;
    static Entitas.IMatcher<MetaEntity> _matcherPreviousVersion;
    static Entitas.IMatcher<MetaEntity> _matcherQualityLevel;
    static Entitas.IMatcher<MetaEntity> _matcherQualitySource;
    static Entitas.IMatcher<MetaEntity> _matcherRemoveAds;
    static Entitas.IMatcher<MetaEntity> _matcherRemoveAdsListener;
    static Entitas.IMatcher<MetaEntity> _matcherReviveCountdown;
    static Entitas.IMatcher<MetaEntity> _matcherReviveForAdRequest;
    static Entitas.IMatcher<MetaEntity> _matcherReviveForCurrencyRequest;
    static Entitas.IMatcher<MetaEntity> _matcherReviveForFreeRequest;
    static Entitas.IMatcher<MetaEntity> _matcherRevivePrice;
    static Entitas.IMatcher<MetaEntity> _matcherRevivesCount;
    static Entitas.IMatcher<MetaEntity> _matcherRevivesForAdCount;
    static Entitas.IMatcher<MetaEntity> _matcherRevivesForCurrencyCount;
    static Entitas.IMatcher<MetaEntity> _matcherReviveState;
    static Entitas.IMatcher<MetaEntity> _matcherReviveStateListener;
    static Entitas.IMatcher<MetaEntity> _matcherRewardedAdReadyListener;
    static Entitas.IMatcher<MetaEntity> _matcherRewardedAdWatched;
    static Entitas.IMatcher<MetaEntity> _matcherRound;
    static Entitas.IMatcher<MetaEntity> _matcherRoundResult;
    static Entitas.IMatcher<MetaEntity> _matcherRoundResultListener;
    static Entitas.IMatcher<MetaEntity> _matcherRoundsFinished;
    static Entitas.IMatcher<MetaEntity> _matcherSaveRequest;
    static Entitas.IMatcher<MetaEntity> _matcherSessionsCount;
    static Entitas.IMatcher<MetaEntity> _matcherSkin;
    static Entitas.IMatcher<MetaEntity> _matcherStoregeReloadListener;
    static Entitas.IMatcher<MetaEntity> _matcherTime;
    static Entitas.IMatcher<MetaEntity> _matcherTotalDistancePassed;
    static Entitas.IMatcher<MetaEntity> _matcherTotalDistancePassedListener;
    static Entitas.IMatcher<MetaEntity> _matcherTotalEnemiesKilled;
    static Entitas.IMatcher<MetaEntity> _matcherTotalEnemiesKilledListener;
    static Entitas.IMatcher<MetaEntity> _matcherTotalRevivesUsed;
    static Entitas.IMatcher<MetaEntity> _matcherTotalRevivesUsedListener;
    static Entitas.IMatcher<MetaEntity> _matcherTutorialMilestone;
    static Entitas.IMatcher<MetaEntity> _matcherUnlocked;
    static Entitas.IMatcher<MetaEntity> _matcherUnlockedListener;
    static Entitas.IMatcher<MetaEntity> _matcherUnlockedSkinCache;
    static Entitas.IMatcher<MetaEntity> _matcherUsedAdRevive;
    static Entitas.IMatcher<MetaEntity> _matcherUsedFreeRevive;
    static Entitas.IMatcher<MetaEntity> _matcherUsedGoldRevive;
    static Entitas.IMatcher<MetaEntity> _matcherUserId;
    static Entitas.IMatcher<MetaEntity> _matcherZoneIntervalSpawnCondition;

    /// <summary>
    /// Matches entities that have the ActiveInitialOffer component. The steps inside this getter
    /// are the pattern every later property repeats with its own field and lookup member.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> ActiveInitialOffer {
        get {
            // Null means the matcher is not built yet. After the first read the field holds a
            // matcher, so on a single thread this branch runs at most once per field.
            if (_matcherActiveInitialOffer == null) {
                // Matcher<MetaEntity>.AllOf is declared to return the IAllOfMatcher interface. The
                // cast to the concrete Matcher class exposes the settable componentNames member,
                // and it would throw InvalidCastException if AllOf handed back any other type.
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.ActiveInitialOffer);
                // With the lookup's name table attached, the matcher's text form shows component
                // names instead of bare indices, which helps when matcher or group output is read
                // while debugging.
                matcher.componentNames = MetaComponentsLookup.componentNames;
                // The field is set only after the names are attached, so a later read on the same
                // thread never gets a matcher without names.
                _matcherActiveInitialOffer = matcher;
            }

            // Every read after the first returns this same object, so two reads of one property
            // compare equal by reference.
            return _matcherActiveInitialOffer;
        }
    }

    /// <summary>
    /// Matches any entity that has the AdEndData component. Only the presence of the component is
    /// tested, never the data stored in it.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> AdEndData {
        get {
            if (_matcherAdEndData == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.AdEndData);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherAdEndData = matcher;
            }

            return _matcherAdEndData;
        }
    }

    /// <summary>
    /// An entity starts matching AdReady when the component is added and stops when it is removed,
    /// because matching follows presence alone.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> AdReady {
        get {
            if (_matcherAdReady == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.AdReady);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherAdReady = matcher;
            }

            return _matcherAdReady;
        }
    }

    /// <summary>
    /// This is a single-index all-of matcher, so an entity that holds AdStart still matches however
    /// many other components it also carries.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> AdStart {
        get {
            if (_matcherAdStart == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.AdStart);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherAdStart = matcher;
            }

            return _matcherAdStart;
        }
    }

    /// <summary>
    /// The entity matches whatever value its AdsWatched component holds. Any filtering by that
    /// value has to happen after the matched entities are read.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> AdsWatched {
        get {
            if (_matcherAdsWatched == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.AdsWatched);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherAdsWatched = matcher;
            }

            return _matcherAdsWatched;
        }
    }

    /// <summary>
    /// Built from the AdsWatchedListener index alone, so AdsWatched itself is not required. To
    /// demand both, pass both properties to the matcher-based AllOf overload below.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> AdsWatchedListener {
        get {
            if (_matcherAdsWatchedListener == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.AdsWatchedListener);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherAdsWatchedListener = matcher;
            }

            return _matcherAdsWatchedListener;
        }
    }

    /// <summary>
    /// The property is read-only and its backing field is private, so outside code can read the
    /// BestScore matcher but can never swap it for another.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> BestScore {
        get {
            if (_matcherBestScore == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.BestScore);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherBestScore = matcher;
            }

            return _matcherBestScore;
        }
    }

    /// <summary>
    /// One Biome matcher object serves every caller, so altering its componentNames anywhere would
    /// change the text form that every other user sees.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> Biome {
        get {
            if (_matcherBiome == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.Biome);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherBiome = matcher;
            }

            return _matcherBiome;
        }
    }

    /// <summary>
    /// The first read of ChangeColorsRequestListener builds the matcher, and each later read costs
    /// only the null check and the field return.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> ChangeColorsRequestListener {
        get {
            if (_matcherChangeColorsRequestListener == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.ChangeColorsRequestListener);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherChangeColorsRequestListener = matcher;
            }

            return _matcherChangeColorsRequestListener;
        }
    }

    /// <summary>
    /// Selects holders of CloudSaveSyncCompleted. To skip entities that also carry Destroy, chain
    /// NoneOf onto an all-of result, as in
    /// MetaMatcher.AllOf(MetaMatcher.CloudSaveSyncCompleted).NoneOf(MetaMatcher.Destroy).
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> CloudSaveSyncCompleted {
        get {
            if (_matcherCloudSaveSyncCompleted == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.CloudSaveSyncCompleted);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherCloudSaveSyncCompleted = matcher;
            }

            return _matcherCloudSaveSyncCompleted;
        }
    }

    /// <summary>
    /// Matches whenever ConsecutiveDays is present. Any stored value, including the type's default,
    /// still counts as a match.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> ConsecutiveDays {
        get {
            if (_matcherConsecutiveDays == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.ConsecutiveDays);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherConsecutiveDays = matcher;
            }

            return _matcherConsecutiveDays;
        }
    }

    /// <summary>
    /// Its matcher has exactly one index, MetaComponentsLookup.ConsecutiveDaysListener, so it says
    /// nothing about whether ConsecutiveDays is also present.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> ConsecutiveDaysListener {
        get {
            if (_matcherConsecutiveDaysListener == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.ConsecutiveDaysListener);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherConsecutiveDaysListener = matcher;
            }

            return _matcherConsecutiveDaysListener;
        }
    }

    /// <summary>
    /// Selects entities with CountSpawnCondition. Passing this property and
    /// DistanceIntervalSpawnCondition to the AnyOf overload gives a matcher that accepts an entity
    /// holding either one.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> CountSpawnCondition {
        get {
            if (_matcherCountSpawnCondition == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.CountSpawnCondition);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherCountSpawnCondition = matcher;
            }

            return _matcherCountSpawnCondition;
        }
    }

    /// <summary>
    /// Built lazily like its neighbours. Until some code reads CurrentDistanceScore, its field
    /// stays null and no matcher object exists.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> CurrentDistanceScore {
        get {
            if (_matcherCurrentDistanceScore == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.CurrentDistanceScore);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherCurrentDistanceScore = matcher;
            }

            return _matcherCurrentDistanceScore;
        }
    }

    /// <summary>
    /// Example: MetaMatcher.AllOf(MetaMatcher.CurrentKillScore, MetaMatcher.CurrentDistanceScore)
    /// accepts an entity with both components and rejects one that has only CurrentKillScore.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> CurrentKillScore {
        get {
            if (_matcherCurrentKillScore == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.CurrentKillScore);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherCurrentKillScore = matcher;
            }

            return _matcherCurrentKillScore;
        }
    }

    /// <summary>
    /// Printing this matcher shows the CurrentLevelConfig name rather than its index, because the
    /// name table was attached when the matcher was built.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> CurrentLevelConfig {
        get {
            if (_matcherCurrentLevelConfig == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.CurrentLevelConfig);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherCurrentLevelConfig = matcher;
            }

            return _matcherCurrentLevelConfig;
        }
    }

    /// <summary>
    /// Matches entities that carry Destroy. As a plain all-of matcher over one index, it is the
    /// building block for NoneOf filters that exclude such entities.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> Destroy {
        get {
            if (_matcherDestroy == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.Destroy);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherDestroy = matcher;
            }

            return _matcherDestroy;
        }
    }

    /// <summary>
    /// Distance and DistanceListener are built from separate lookup members and cached in separate
    /// fields, so reading one never builds or returns the other.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> Distance {
        get {
            if (_matcherDistance == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.Distance);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherDistance = matcher;
            }

            return _matcherDistance;
        }
    }

    /// <summary>
    /// Selects holders of DistanceIntervalSpawnCondition. Whichever caller reads it first triggers
    /// its creation.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> DistanceIntervalSpawnCondition {
        get {
            if (_matcherDistanceIntervalSpawnCondition == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.DistanceIntervalSpawnCondition);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherDistanceIntervalSpawnCondition = matcher;
            }

            return _matcherDistanceIntervalSpawnCondition;
        }
    }

    /// <summary>
    /// Returns the cached DistanceListener matcher. A second read yields the object from the first
    /// read, so comparing the two by reference gives true.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> DistanceListener {
        get {
            if (_matcherDistanceListener == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.DistanceListener);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherDistanceListener = matcher;
            }

            return _matcherDistanceListener;
        }
    }

    /// <summary>
    /// Uses the DoubleAdSCReward lookup index exactly as written, and this class attaches no extra
    /// condition to it.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> DoubleAdSCReward {
        get {
            if (_matcherDoubleAdSCReward == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.DoubleAdSCReward);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherDoubleAdSCReward = matcher;
            }

            return _matcherDoubleAdSCReward;
        }
    }

    /// <summary>
    /// Selects entities that have ExtraLifeCount at all. Checking what the component records is
    /// left to whoever reads the matched entities.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> ExtraLifeCount {
        get {
            if (_matcherExtraLifeCount == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.ExtraLifeCount);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherExtraLifeCount = matcher;
            }

            return _matcherExtraLifeCount;
        }
    }

    /// <summary>
    /// Built from MetaComponentsLookup.FirstBannerShawn. The property and the lookup member have to
    /// stay in step, because renaming the lookup member would stop this getter from compiling.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> FirstBannerShawn {
        get {
            if (_matcherFirstBannerShawn == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.FirstBannerShawn);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherFirstBannerShawn = matcher;
            }

            return _matcherFirstBannerShawn;
        }
    }

    /// <summary>
    /// Example: with AnyOf(MetaMatcher.FirstSession, MetaMatcher.SessionsCount), an entity holding
    /// either component, or both, is accepted.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> FirstSession {
        get {
            if (_matcherFirstSession == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.FirstSession);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherFirstSession = matcher;
            }

            return _matcherFirstSession;
        }
    }

    /// <summary>
    /// A matcher on GameState alone. It tests only whether the component is there, so every state
    /// value stored inside it matches equally.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> GameState {
        get {
            if (_matcherGameState == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.GameState);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherGameState = matcher;
            }

            return _matcherGameState;
        }
    }

    /// <summary>
    /// Cached in _matcherGameStateListener, a field separate from the GameState cache, so the two
    /// matchers are independent objects.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> GameStateListener {
        get {
            if (_matcherGameStateListener == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.GameStateListener);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherGameStateListener = matcher;
            }

            return _matcherGameStateListener;
        }
    }

    /// <summary>
    /// Selects holders of GameVersion. The property's type is the general IMatcher interface, even
    /// though the object behind it is a concrete Matcher.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> GameVersion {
        get {
            if (_matcherGameVersion == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.GameVersion);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherGameVersion = matcher;
            }

            return _matcherGameVersion;
        }
    }

    /// <summary>
    /// Matches entities with GlobalZoneIntervalSpawnCondition. It does not also require
    /// ZoneIntervalSpawnCondition, which has its own matcher at the end of the list.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> GlobalZoneIntervalSpawnCondition {
        get {
            if (_matcherGlobalZoneIntervalSpawnCondition == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.GlobalZoneIntervalSpawnCondition);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherGlobalZoneIntervalSpawnCondition = matcher;
            }

            return _matcherGlobalZoneIntervalSpawnCondition;
        }
    }

    /// <summary>
    /// Whether an entity matches depends on HasBeenShown being attached to it, not on any value the
    /// component might carry.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> HasBeenShown {
        get {
            if (_matcherHasBeenShown == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.HasBeenShown);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherHasBeenShown = matcher;
            }

            return _matcherHasBeenShown;
        }
    }

    /// <summary>
    /// Example: MetaMatcher.AllOf(MetaMatcher.HasFreeRevive).NoneOf(MetaMatcher.UsedFreeRevive)
    /// keeps entities holding HasFreeRevive but drops any that also hold UsedFreeRevive.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> HasFreeRevive {
        get {
            if (_matcherHasFreeRevive == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.HasFreeRevive);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherHasFreeRevive = matcher;
            }

            return _matcherHasFreeRevive;
        }
    }

    /// <summary>
    /// Selects entities that carry HasRatedUs. If no entity carries it, a group built on this
    /// matcher is simply empty.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> HasRatedUs {
        get {
            if (_matcherHasRatedUs == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.HasRatedUs);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherHasRatedUs = matcher;
            }

            return _matcherHasRatedUs;
        }
    }

    /// <summary>
    /// Built lazily like the rest. The cast on the build line depends on
    /// Matcher&lt;MetaEntity&gt;.AllOf handing back a concrete Matcher object.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> InAppStoreReady {
        get {
            if (_matcherInAppStoreReady == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.InAppStoreReady);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherInAppStoreReady = matcher;
            }

            return _matcherInAppStoreReady;
        }
    }

    /// <summary>
    /// Matching ignores the stored expiration value. To require this component and
    /// ActiveInitialOffer together, pass both through the AllOf overload.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> InitialOfferExpirationTime {
        get {
            if (_matcherInitialOfferExpirationTime == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.InitialOfferExpirationTime);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherInitialOfferExpirationTime = matcher;
            }

            return _matcherInitialOfferExpirationTime;
        }
    }

    /// <summary>
    /// InvincibilityCount has the same shape as every other property here: one lookup index, one
    /// field, one instance. A new component property means copying this block with a new field and
    /// a new lookup member.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> InvincibilityCount {
        get {
            if (_matcherInvincibilityCount == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.InvincibilityCount);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherInvincibilityCount = matcher;
            }

            return _matcherInvincibilityCount;
        }
    }

    /// <summary>
    /// Selects entities that have IsGameVersionSupported. If the component is absent the entity is
    /// not matched, whatever that absence is meant to say.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> IsGameVersionSupported {
        get {
            if (_matcherIsGameVersionSupported == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.IsGameVersionSupported);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherIsGameVersionSupported = matcher;
            }

            return _matcherIsGameVersionSupported;
        }
    }

    /// <summary>
    /// Combine this property with NewestVersion through AnyOf to accept entities that hold either
    /// of the two version components.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> IsNewestVersion {
        get {
            if (_matcherIsNewestVersion == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.IsNewestVersion);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherIsNewestVersion = matcher;
            }

            return _matcherIsNewestVersion;
        }
    }

    /// <summary>
    /// The property is typed as IMatcher, so a caller that needs AnyOf or NoneOf chaining should
    /// wrap it with the static AllOf or AnyOf methods below rather than cast it.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> KillScoreChange {
        get {
            if (_matcherKillScoreChange == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.KillScoreChange);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherKillScoreChange = matcher;
            }

            return _matcherKillScoreChange;
        }
    }

    /// <summary>
    /// Caches the KillScoreChangeListener matcher, so repeated reads in a frequently run loop
    /// allocate nothing after the first.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> KillScoreChangeListener {
        get {
            if (_matcherKillScoreChangeListener == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.KillScoreChangeListener);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherKillScoreChangeListener = matcher;
            }

            return _matcherKillScoreChangeListener;
        }
    }

    /// <summary>
    /// An entity matches once LastRateUsShownDate is attached. The date it stores is never compared
    /// here.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> LastRateUsShownDate {
        get {
            if (_matcherLastRateUsShownDate == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.LastRateUsShownDate);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherLastRateUsShownDate = matcher;
            }

            return _matcherLastRateUsShownDate;
        }
    }

    /// <summary>
    /// Listed before Level, but the order of the properties has no effect, because each property
    /// touches only its own field.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> LevelChangedListener {
        get {
            if (_matcherLevelChangedListener == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.LevelChangedListener);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherLevelChangedListener = matcher;
            }

            return _matcherLevelChangedListener;
        }
    }

    /// <summary>
    /// Selects entities carrying Level. Reading this property does not build LevelChangedListener's
    /// matcher, because each cache is filled only by its own getter.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> Level {
        get {
            if (_matcherLevel == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.Level);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherLevel = matcher;
            }

            return _matcherLevel;
        }
    }

    /// <summary>
    /// Example: MetaMatcher.AnyOf(MetaMatcher.NewestVersion, MetaMatcher.IsNewestVersion) accepts
    /// an entity that has only IsNewestVersion as well as one that has both.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> NewestVersion {
        get {
            if (_matcherNewestVersion == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.NewestVersion);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherNewestVersion = matcher;
            }

            return _matcherNewestVersion;
        }
    }

    /// <summary>
    /// Tests only for the presence of NewestVersionForceDate. Comparing the stored date against any
    /// clock is outside this matcher.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> NewestVersionForceDate {
        get {
            if (_matcherNewestVersionForceDate == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.NewestVersionForceDate);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherNewestVersionForceDate = matcher;
            }

            return _matcherNewestVersionForceDate;
        }
    }

    /// <summary>
    /// Matches holders of NotificationRegister. Its text form shows that component name, because
    /// the lookup's name table is attached when it is created.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> NotificationRegister {
        get {
            if (_matcherNotificationRegister == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.NotificationRegister);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherNotificationRegister = matcher;
            }

            return _matcherNotificationRegister;
        }
    }

    /// <summary>
    /// Selects any entity with NotificationState, whichever state the component holds.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> NotificationState {
        get {
            if (_matcherNotificationState == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.NotificationState);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherNotificationState = matcher;
            }

            return _matcherNotificationState;
        }
    }

    /// <summary>
    /// Kept in its own field and built on demand, so it costs nothing if no code ever reads it.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> NotificationStateListener {
        get {
            if (_matcherNotificationStateListener == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.NotificationStateListener);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherNotificationStateListener = matcher;
            }

            return _matcherNotificationStateListener;
        }
    }

    /// <summary>
    /// Matches entities that have NotSeen. The two listener properties that follow are separate
    /// matchers and do not widen this one.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> NotSeen {
        get {
            if (_matcherNotSeen == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.NotSeen);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherNotSeen = matcher;
            }

            return _matcherNotSeen;
        }
    }

    /// <summary>
    /// Requires the NotSeenListener index. Passing it with NotSeenRemovedListener to AnyOf yields a
    /// matcher for entities that hold either one.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> NotSeenListener {
        get {
            if (_matcherNotSeenListener == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.NotSeenListener);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherNotSeenListener = matcher;
            }

            return _matcherNotSeenListener;
        }
    }

    /// <summary>
    /// Once this getter completes it never returns null: the build branch assigns the field before
    /// the return, and a null from AllOf would already have failed at the componentNames
    /// assignment.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> NotSeenRemovedListener {
        get {
            if (_matcherNotSeenRemovedListener == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.NotSeenRemovedListener);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherNotSeenRemovedListener = matcher;
            }

            return _matcherNotSeenRemovedListener;
        }
    }

    /// <summary>
    /// A group built on this matcher tracks every entity that has NumberOfGames, as the component
    /// is added or removed, whatever value it stores.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> NumberOfGames {
        get {
            if (_matcherNumberOfGames == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.NumberOfGames);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherNumberOfGames = matcher;
            }

            return _matcherNumberOfGames;
        }
    }

    /// <summary>
    /// Returns the NumberOfGamesListener matcher, created with the same one-index AllOf call as the
    /// other properties.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> NumberOfGamesListener {
        get {
            if (_matcherNumberOfGamesListener == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.NumberOfGamesListener);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherNumberOfGamesListener = matcher;
            }

            return _matcherNumberOfGamesListener;
        }
    }

    /// <summary>
    /// Matches entities that hold PerlinSeed. The seed value stored in the component is not part of
    /// the test.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> PerlinSeed {
        get {
            if (_matcherPerlinSeed == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.PerlinSeed);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherPerlinSeed = matcher;
            }

            return _matcherPerlinSeed;
        }
    }

    /// <summary>
    /// Example: MetaMatcher.AllOf(MetaMatcher.PreserveScore).NoneOf(MetaMatcher.Destroy) keeps
    /// holders of PreserveScore except those that also carry Destroy.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> PreserveScore {
        get {
            if (_matcherPreserveScore == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.PreserveScore);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherPreserveScore = matcher;
            }

            return _matcherPreserveScore;
        }
    }

    /// <summary>
    /// Selects holders of PreviousVersion. The first read builds the matcher even if no entity has
    /// the component yet.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> PreviousVersion {
        get {
            if (_matcherPreviousVersion == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.PreviousVersion);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherPreviousVersion = matcher;
            }

            return _matcherPreviousVersion;
        }
    }

    /// <summary>
    /// QualityLevel and QualitySource are cached separately. To require both, combine them with
    /// AllOf(params IMatcher) instead of reading either one alone.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> QualityLevel {
        get {
            if (_matcherQualityLevel == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.QualityLevel);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherQualityLevel = matcher;
            }

            return _matcherQualityLevel;
        }
    }

    /// <summary>
    /// Accepts any entity carrying QualitySource. The matcher holds only that one index.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> QualitySource {
        get {
            if (_matcherQualitySource == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.QualitySource);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherQualitySource = matcher;
            }

            return _matcherQualitySource;
        }
    }

    /// <summary>
    /// Matches when RemoveAds is attached. Entitas matchers compare equal by their index sets, so a
    /// second AllOf on this same index would be an equal matcher; this getter avoids building one
    /// by returning the cached instance.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> RemoveAds {
        get {
            if (_matcherRemoveAds == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.RemoveAds);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherRemoveAds = matcher;
            }

            return _matcherRemoveAds;
        }
    }

    /// <summary>
    /// Returns the RemoveAdsListener matcher. After the first read the field is non-null and the
    /// build branch is skipped.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> RemoveAdsListener {
        get {
            if (_matcherRemoveAdsListener == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.RemoveAdsListener);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherRemoveAdsListener = matcher;
            }

            return _matcherRemoveAdsListener;
        }
    }

    /// <summary>
    /// Selects entities with ReviveCountdown, however much of the countdown the component stores.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> ReviveCountdown {
        get {
            if (_matcherReviveCountdown == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.ReviveCountdown);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherReviveCountdown = matcher;
            }

            return _matcherReviveCountdown;
        }
    }

    /// <summary>
    /// Example: MetaMatcher.AnyOf(MetaMatcher.ReviveForAdRequest,
    /// MetaMatcher.ReviveForCurrencyRequest, MetaMatcher.ReviveForFreeRequest) accepts an entity
    /// that carries any one of the three request components.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> ReviveForAdRequest {
        get {
            if (_matcherReviveForAdRequest == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.ReviveForAdRequest);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherReviveForAdRequest = matcher;
            }

            return _matcherReviveForAdRequest;
        }
    }

    /// <summary>
    /// Matches only on ReviveForCurrencyRequest. It does not look at RevivePrice, which has its own
    /// matcher further down.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> ReviveForCurrencyRequest {
        get {
            if (_matcherReviveForCurrencyRequest == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.ReviveForCurrencyRequest);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherReviveForCurrencyRequest = matcher;
            }

            return _matcherReviveForCurrencyRequest;
        }
    }

    /// <summary>
    /// To require that an entity holds this component and HasFreeRevive at once, combine the two
    /// with AllOf.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> ReviveForFreeRequest {
        get {
            if (_matcherReviveForFreeRequest == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.ReviveForFreeRequest);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherReviveForFreeRequest = matcher;
            }

            return _matcherReviveForFreeRequest;
        }
    }

    /// <summary>
    /// Tests whether RevivePrice is present. The amount it stores is not compared.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> RevivePrice {
        get {
            if (_matcherRevivePrice == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.RevivePrice);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherRevivePrice = matcher;
            }

            return _matcherRevivePrice;
        }
    }

    /// <summary>
    /// RevivesCount, RevivesForAdCount and RevivesForCurrencyCount each have their own lookup
    /// member and their own cache, so none of the three matchers implies another.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> RevivesCount {
        get {
            if (_matcherRevivesCount == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.RevivesCount);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherRevivesCount = matcher;
            }

            return _matcherRevivesCount;
        }
    }

    /// <summary>
    /// Built on the first read from MetaComponentsLookup.RevivesForAdCount, then handed back
    /// unchanged on each later read.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> RevivesForAdCount {
        get {
            if (_matcherRevivesForAdCount == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.RevivesForAdCount);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherRevivesForAdCount = matcher;
            }

            return _matcherRevivesForAdCount;
        }
    }

    /// <summary>
    /// Selects entities holding RevivesForCurrencyCount. An entity that lacks it is left out, even
    /// if it holds the other revive counters.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> RevivesForCurrencyCount {
        get {
            if (_matcherRevivesForCurrencyCount == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.RevivesForCurrencyCount);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherRevivesForCurrencyCount = matcher;
            }

            return _matcherRevivesForCurrencyCount;
        }
    }

    /// <summary>
    /// Example: MetaMatcher.AllOf(MetaMatcher.ReviveState, MetaMatcher.ReviveCountdown) accepts an
    /// entity that has both and rejects one that has ReviveState alone.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> ReviveState {
        get {
            if (_matcherReviveState == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.ReviveState);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherReviveState = matcher;
            }

            return _matcherReviveState;
        }
    }

    /// <summary>
    /// Returns the ReviveStateListener matcher. As a static property, it is shared by every context
    /// and system that reads it.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> ReviveStateListener {
        get {
            if (_matcherReviveStateListener == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.ReviveStateListener);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherReviveStateListener = matcher;
            }

            return _matcherReviveStateListener;
        }
    }

    /// <summary>
    /// Selects holders of RewardedAdReadyListener. It does not require AdReady, which has its own
    /// matcher near the top.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> RewardedAdReadyListener {
        get {
            if (_matcherRewardedAdReadyListener == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.RewardedAdReadyListener);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherRewardedAdReadyListener = matcher;
            }

            return _matcherRewardedAdReadyListener;
        }
    }

    /// <summary>
    /// Matches entities with RewardedAdWatched. AdsWatched is a different lookup member with its
    /// own cache and plays no part here.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> RewardedAdWatched {
        get {
            if (_matcherRewardedAdWatched == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.RewardedAdWatched);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherRewardedAdWatched = matcher;
            }

            return _matcherRewardedAdWatched;
        }
    }

    /// <summary>
    /// Example: MetaMatcher.AllOf(MetaMatcher.Round, MetaMatcher.RoundResult) keeps an entity
    /// holding both components and drops one holding only Round.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> Round {
        get {
            if (_matcherRound == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.Round);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherRound = matcher;
            }

            return _matcherRound;
        }
    }

    /// <summary>
    /// Only the presence of RoundResult is checked. The result stored inside it is not part of the
    /// test.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> RoundResult {
        get {
            if (_matcherRoundResult == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.RoundResult);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherRoundResult = matcher;
            }

            return _matcherRoundResult;
        }
    }

    /// <summary>
    /// Caches the matcher for RoundResultListener. The cache is never invalidated, so it lasts as
    /// long as the static class.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> RoundResultListener {
        get {
            if (_matcherRoundResultListener == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.RoundResultListener);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherRoundResultListener = matcher;
            }

            return _matcherRoundResultListener;
        }
    }

    /// <summary>
    /// Matches holders of RoundsFinished whatever they store. A system that needs the stored value
    /// still has to read the component itself.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> RoundsFinished {
        get {
            if (_matcherRoundsFinished == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.RoundsFinished);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherRoundsFinished = matcher;
            }

            return _matcherRoundsFinished;
        }
    }

    /// <summary>
    /// Selects holders of SaveRequest. Once the component is removed from an entity, that entity
    /// leaves any group built on this matcher.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> SaveRequest {
        get {
            if (_matcherSaveRequest == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.SaveRequest);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherSaveRequest = matcher;
            }

            return _matcherSaveRequest;
        }
    }

    /// <summary>
    /// Accepts entities that have SessionsCount. The getter touches no entity at all; it only
    /// describes which entities match.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> SessionsCount {
        get {
            if (_matcherSessionsCount == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.SessionsCount);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherSessionsCount = matcher;
            }

            return _matcherSessionsCount;
        }
    }

    /// <summary>
    /// Example: MetaMatcher.AllOf(MetaMatcher.Skin).NoneOf(MetaMatcher.Unlocked) keeps holders of
    /// Skin that lack Unlocked and drops those that carry both.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> Skin {
        get {
            if (_matcherSkin == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.Skin);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherSkin = matcher;
            }

            return _matcherSkin;
        }
    }

    /// <summary>
    /// Uses the StoregeReloadListener lookup member with the same spelling. The property has to
    /// keep that spelling for this line to compile.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> StoregeReloadListener {
        get {
            if (_matcherStoregeReloadListener == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.StoregeReloadListener);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherStoregeReloadListener = matcher;
            }

            return _matcherStoregeReloadListener;
        }
    }

    /// <summary>
    /// Matches entities holding the Time component. Inside this class an unqualified Time means
    /// this property, not a Time type from another namespace.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> Time {
        get {
            if (_matcherTime == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.Time);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherTime = matcher;
            }

            return _matcherTime;
        }
    }

    /// <summary>
    /// Selects holders of TotalDistancePassed. It is unrelated to the Distance matcher above, which
    /// uses another lookup member.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> TotalDistancePassed {
        get {
            if (_matcherTotalDistancePassed == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.TotalDistancePassed);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherTotalDistancePassed = matcher;
            }

            return _matcherTotalDistancePassed;
        }
    }

    /// <summary>
    /// Returns the shared TotalDistancePassedListener matcher, and callers get the same object
    /// however many times they read it.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> TotalDistancePassedListener {
        get {
            if (_matcherTotalDistancePassedListener == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.TotalDistancePassedListener);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherTotalDistancePassedListener = matcher;
            }

            return _matcherTotalDistancePassedListener;
        }
    }

    /// <summary>
    /// Tests whether TotalEnemiesKilled is present. Whatever value the component keeps plays no
    /// part in the match.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> TotalEnemiesKilled {
        get {
            if (_matcherTotalEnemiesKilled == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.TotalEnemiesKilled);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherTotalEnemiesKilled = matcher;
            }

            return _matcherTotalEnemiesKilled;
        }
    }

    /// <summary>
    /// Built from a single index, so it can be passed to the matcher-based AllOf or AnyOf overloads
    /// together with other single-component properties.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> TotalEnemiesKilledListener {
        get {
            if (_matcherTotalEnemiesKilledListener == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.TotalEnemiesKilledListener);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherTotalEnemiesKilledListener = matcher;
            }

            return _matcherTotalEnemiesKilledListener;
        }
    }

    /// <summary>
    /// Selects entities with TotalRevivesUsed. RevivesCount is a separate lookup member with its
    /// own matcher.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> TotalRevivesUsed {
        get {
            if (_matcherTotalRevivesUsed == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.TotalRevivesUsed);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherTotalRevivesUsed = matcher;
            }

            return _matcherTotalRevivesUsed;
        }
    }

    /// <summary>
    /// Caches the TotalRevivesUsedListener matcher in its own field, and no other property writes
    /// to that field.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> TotalRevivesUsedListener {
        get {
            if (_matcherTotalRevivesUsedListener == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.TotalRevivesUsedListener);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherTotalRevivesUsedListener = matcher;
            }

            return _matcherTotalRevivesUsedListener;
        }
    }

    /// <summary>
    /// Matches any entity carrying TutorialMilestone. Which milestone the component records is not
    /// checked.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> TutorialMilestone {
        get {
            if (_matcherTutorialMilestone == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.TutorialMilestone);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherTutorialMilestone = matcher;
            }

            return _matcherTutorialMilestone;
        }
    }

    /// <summary>
    /// Selects entities holding Unlocked. UnlockedListener and UnlockedSkinCache are separate
    /// lookup members with their own matchers.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> Unlocked {
        get {
            if (_matcherUnlocked == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.Unlocked);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherUnlocked = matcher;
            }

            return _matcherUnlocked;
        }
    }

    /// <summary>
    /// Returns the UnlockedListener matcher, built once from its lookup member and named through
    /// the shared name table.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> UnlockedListener {
        get {
            if (_matcherUnlockedListener == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.UnlockedListener);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherUnlockedListener = matcher;
            }

            return _matcherUnlockedListener;
        }
    }

    /// <summary>
    /// Tests only that UnlockedSkinCache is present. The contents cached inside the component are
    /// not inspected.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> UnlockedSkinCache {
        get {
            if (_matcherUnlockedSkinCache == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.UnlockedSkinCache);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherUnlockedSkinCache = matcher;
            }

            return _matcherUnlockedSkinCache;
        }
    }

    /// <summary>
    /// Example: MetaMatcher.AnyOf(MetaMatcher.UsedAdRevive, MetaMatcher.UsedFreeRevive,
    /// MetaMatcher.UsedGoldRevive) accepts an entity that has at least one of the three.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> UsedAdRevive {
        get {
            if (_matcherUsedAdRevive == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.UsedAdRevive);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherUsedAdRevive = matcher;
            }

            return _matcherUsedAdRevive;
        }
    }

    /// <summary>
    /// Matches holders of UsedFreeRevive. Used inside NoneOf, it can exclude them from a wider
    /// matcher, such as one on HasFreeRevive.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> UsedFreeRevive {
        get {
            if (_matcherUsedFreeRevive == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.UsedFreeRevive);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherUsedFreeRevive = matcher;
            }

            return _matcherUsedFreeRevive;
        }
    }

    /// <summary>
    /// Selects entities that carry UsedGoldRevive, independent of the other two used-revive
    /// matchers.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> UsedGoldRevive {
        get {
            if (_matcherUsedGoldRevive == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.UsedGoldRevive);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherUsedGoldRevive = matcher;
            }

            return _matcherUsedGoldRevive;
        }
    }

    /// <summary>
    /// Matches when UserId is attached. The matcher never reads the identifier value itself.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> UserId {
        get {
            if (_matcherUserId == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.UserId);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherUserId = matcher;
            }

            return _matcherUserId;
        }
    }

    /// <summary>
    /// The last of the cached properties. Like the rest, it returns a single-index all-of matcher,
    /// here for entities holding ZoneIntervalSpawnCondition.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> ZoneIntervalSpawnCondition {
        get {
            if (_matcherZoneIntervalSpawnCondition == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.ZoneIntervalSpawnCondition);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherZoneIntervalSpawnCondition = matcher;
            }

            return _matcherZoneIntervalSpawnCondition;
        }
    }

    /// <summary>
    /// Builds a new all-of matcher from raw component indices on every call and caches nothing.
    /// Entitas merges duplicate indices, so AllOf(i, i) behaves like AllOf(i). Unlike the
    /// properties, this wrapper attaches no componentNames itself.
    /// </summary>
    public static Entitas.IAllOfMatcher<MetaEntity> AllOf(params int[] indices) {
        // The indices are normally MetaComponentsLookup members, for example
        // AllOf(MetaComponentsLookup.Round, MetaComponentsLookup.RoundResult).
        return Entitas.Matcher<MetaEntity>.AllOf(indices);
    }

    /// <summary>
    /// Combines the indices of the given matchers into one new all-of matcher. The single-index
    /// properties above fit this, so AllOf(MetaMatcher.Round, MetaMatcher.Skin) requires both
    /// components on the same entity.
    /// </summary>
    public static Entitas.IAllOfMatcher<MetaEntity> AllOf(params Entitas.IMatcher<MetaEntity>[] matchers) {
        return Entitas.Matcher<MetaEntity>.AllOf(matchers);
    }

    /// <summary>
    /// Builds a fresh any-of matcher from raw indices, under which an entity passes if it has at
    /// least one listed component; AnyOf(a, b) accepts an entity with only b. Nothing is cached, so
    /// calling it in a loop allocates a new matcher and a params array each time.
    /// </summary>
    public static Entitas.IAnyOfMatcher<MetaEntity> AnyOf(params int[] indices) {
        return Entitas.Matcher<MetaEntity>.AnyOf(indices);
    }

    /// <summary>
    /// The any-of counterpart that takes matchers: their indices are merged, and an entity holding
    /// any one of the corresponding components matches. The returned any-of matcher can be narrowed
    /// further with NoneOf.
    /// </summary>
    public static Entitas.IAnyOfMatcher<MetaEntity> AnyOf(params Entitas.IMatcher<MetaEntity>[] matchers) {
        return Entitas.Matcher<MetaEntity>.AnyOf(matchers);
    }
}
