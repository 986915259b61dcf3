/// <summary>
/// Supplies Entitas matchers for TilesEntity, each property selecting entities that have one
/// component from TilesComponentsLookup. Every property builds its matcher on first read from that
/// component's index, copies the lookup's name table onto it, stores it in a static field, and
/// returns that same instance on every later read. The AllOf and AnyOf methods at the end build
/// new, uncached matchers from raw indices or from other matchers, so combinations of the
/// single-component properties are made there. The class holds no instance state: all caches are
/// static and shared by every caller in the program.
/// </summary>
public sealed class TilesMatcher {

    /// <summary>
    /// Each field caches the matcher for one property below and stays null until that property is
    /// first read. Nothing in this class sets them back to null, so once built a matcher is kept
    /// for the rest of the program's run.
    /// </summary>
    private static Entitas.IMatcher<TilesEntity> _matcherAccesible;
    private static Entitas.IMatcher<TilesEntity> _matcherActor;
    private static Entitas.IMatcher<TilesEntity> _matcherBiome;
    private static Entitas.IMatcher<TilesEntity> _matcherChildren;
    private static Entitas.IMatcher<TilesEntity> _matcherColorAlignment;
    private static Entitas.IMatcher<TilesEntity> _matcherCyclesTimer;
    private static Entitas.IMatcher<TilesEntity> _matcherCycleTrapTile;
    private static Entitas.IMatcher<TilesEntity> _matcherCycleTrapType;
    private static Entitas.IMatcher<TilesEntity> _matcherDamageType;
    private static Entitas.IMatcher<TilesEntity> _matcherDeadly;
    private static Entitas.IMatcher<TilesEntity> _matcherDestroy;
    private static Entitas.IMatcher<TilesEntity> _matcherDestructibleType;
    private static Entitas.IMatcher<TilesEntity> _matcherDontSpawn;
    private static Entitas.IMatcher<TilesEntity> _matcherEndingLineDistanceModificator;
    private static Entitas.IMatcher<TilesEntity> _matcherEndingLinePhase;
    private static Entitas.IMatcher<TilesEntity> _matcherEndOfLevel;
    private static Entitas.IMatcher<TilesEntity> _matcherFalling;
    private static Entitas.IMatcher<TilesEntity> _matcherForcedSafe;
    private static Entitas.IMatcher<TilesEntity> _matcherHeight;
    private static Entitas.IMatcher<TilesEntity> _matcherLastFallingRow;
    private static Entitas.IMatcher<TilesEntity> _matcherParent;
    private static Entitas.IMatcher<TilesEntity> _matcherPosition;
    private static Entitas.IMatcher<TilesEntity> _matcherPrefab;
    private static Entitas.IMatcher<TilesEntity> _matcherProjectileTrap;
    private static Entitas.IMatcher<TilesEntity> _matcherRandomizedWeight;
    private static Entitas.IMatcher<TilesEntity> _matcherRayOfLight;
    private static Entitas.IMatcher<TilesEntity> _matcherRequestTrapStateChange;
    private static Entitas.IMatcher<TilesEntity> _matcherRotation;
    private static Entitas.IMatcher<TilesEntity> _matcherScale;
    private static Entitas.IMatcher<TilesEntity> _matcherScheduleTrapAlertIndicator;
    private static Entitas.IMatcher<TilesEntity> _matcherShooterCycleTrap;
    private static Entitas.IMatcher<TilesEntity> _matcherSwitchTile;
    private static Entitas.IMatcher<TilesEntity> _matcherTile;
    private static Entitas.IMatcher<TilesEntity> _matcherTileCoords;
    private static Entitas.IMatcher<TilesEntity> _matcherTileGenerationPhase;
    private static Entitas.IMatcher<TilesEntity> _matcherTileRotation;
    private static Entitas.IMatcher<TilesEntity> _matcherTilesetChild;
    private static Entitas.IMatcher<TilesEntity> _matcherTilesetInstance;
    private static Entitas.IMatcher<TilesEntity> _matcherTileType;
    private static Entitas.IMatcher<TilesEntity> _matcherTimer;
    private static Entitas.IMatcher<TilesEntity> _matcherTimeSinceLastFallenRow;
    private static Entitas.IMatcher<TilesEntity> _matcherTrapBehaviour;
    private static Entitas.IMatcher<TilesEntity> _matcherTrap;
    private static Entitas.IMatcher<TilesEntity> _matcherTrapId;
    private static Entitas.IMatcher<TilesEntity> _matcherTrapTile;
    private static Entitas.IMatcher<TilesEntity> _matcherValidPath;
    private static Entitas.IMatcher<TilesEntity> _matcherWalkable;
    private static Entitas.IMatcher<TilesEntity> _matcherWaterTile;
    private static Entitas.IMatcher<TilesEntity> _matcherWaveApperancePattern;

    public static Entitas.IMatcher<TilesEntity> Accesible {
        get {
            // A null field means this is the first read: build the matcher now. Every later read
            // skips this block, so repeated lookups inside per-frame systems allocate nothing.
            if (_matcherAccesible == null) {
                // AllOf with one index gives a matcher that accepts any entity holding that
                // component, whatever else it holds. The cast to the concrete Matcher class is
                // needed because componentNames is not reachable through the returned interface.
                var matcher = (Entitas.Matcher<TilesEntity>)Entitas.Matcher<TilesEntity>.AllOf(TilesComponentsLookup.Accesible);
                // The names array is indexed by component index, so the entry at
                // TilesComponentsLookup.Accesible is the one that names this matcher. It lets the
                // matcher print component names instead of bare numbers, which makes group and
                // matcher output readable when debugging.
                matcher.componentNames = TilesComponentsLookup.componentNames;
                // The field is filled only after the names are set, so any read that finds it
                // non-null gets the fully configured matcher.
                _matcherAccesible = matcher;
            }

            // Returns the cached instance; callers holding it from an earlier read and callers
            // reading now get the same object.
            return _matcherAccesible;
        }
    }

    /// <summary>
    /// Same lazy build as Accesible, keyed by TilesComponentsLookup.Actor. The property type is
    /// IMatcher rather than IAllOfMatcher, so callers get no AnyOf or NoneOf chaining on this
    /// shared cached instance; build combinations with the AllOf and AnyOf methods at the end
    /// instead.
    /// </summary>
    public static Entitas.IMatcher<TilesEntity> Actor {
        get {
            if (_matcherActor == null) {
                var matcher = (Entitas.Matcher<TilesEntity>)Entitas.Matcher<TilesEntity>.AllOf(TilesComponentsLookup.Actor);
                matcher.componentNames = TilesComponentsLookup.componentNames;
                _matcherActor = matcher;
            }

            return _matcherActor;
        }
    }

    public static Entitas.IMatcher<TilesEntity> Biome {
        get {
            if (_matcherBiome == null) {
                var matcher = (Entitas.Matcher<TilesEntity>)Entitas.Matcher<TilesEntity>.AllOf(TilesComponentsLookup.Biome);
                // The assignment shares the lookup's array reference with the matcher rather than
                // making a new array, so every cached matcher here points at the same name table.
                matcher.componentNames = TilesComponentsLookup.componentNames;
                _matcherBiome = matcher;
            }

            return _matcherBiome;
        }
    }

    /// <summary>
    /// Worked trace for the first read: _matcherChildren is null, a matcher is built for
    /// TilesComponentsLookup.Children, names are attached and the field is set. The second read
    /// finds the field non-null and returns at once.
    /// </summary>
    public static Entitas.IMatcher<TilesEntity> Children {
        get {
            if (_matcherChildren == null) {
                var matcher = (Entitas.Matcher<TilesEntity>)Entitas.Matcher<TilesEntity>.AllOf(TilesComponentsLookup.Children);
                matcher.componentNames = TilesComponentsLookup.componentNames;
                _matcherChildren = matcher;
            }

            return _matcherChildren;
        }
    }

    public static Entitas.IMatcher<TilesEntity> ColorAlignment {
        get {
            if (_matcherColorAlignment == null) {
                var matcher = (Entitas.Matcher<TilesEntity>)Entitas.Matcher<TilesEntity>.AllOf(TilesComponentsLookup.ColorAlignment);
                matcher.componentNames = TilesComponentsLookup.componentNames;
                _matcherColorAlignment = matcher;
            }

            return _matcherColorAlignment;
        }
    }

    /// <summary>
    /// Accepts entities holding the CyclesTimer component; the matcher and CycleTrapTile below are
    /// separate cached instances, so asking for one never builds the other.
    /// </summary>
    public static Entitas.IMatcher<TilesEntity> CyclesTimer {
        get {
            if (_matcherCyclesTimer == null) {
                var matcher = (Entitas.Matcher<TilesEntity>)Entitas.Matcher<TilesEntity>.AllOf(TilesComponentsLookup.CyclesTimer);
                matcher.componentNames = TilesComponentsLookup.componentNames;
                _matcherCyclesTimer = matcher;
            }

            return _matcherCyclesTimer;
        }
    }

    public static Entitas.IMatcher<TilesEntity> CycleTrapTile {
        get {
            if (_matcherCycleTrapTile == null) {
                var matcher = (Entitas.Matcher<TilesEntity>)Entitas.Matcher<TilesEntity>.AllOf(TilesComponentsLookup.CycleTrapTile);
                matcher.componentNames = TilesComponentsLookup.componentNames;
                _matcherCycleTrapTile = matcher;
            }

            return _matcherCycleTrapTile;
        }
    }

    /// <summary>
    /// Built only on demand: if no code reads CycleTrapType, its field stays null and no matcher
    /// object for it is ever made.
    /// </summary>
    public static Entitas.IMatcher<TilesEntity> CycleTrapType {
        get {
            if (_matcherCycleTrapType == null) {
                var matcher = (Entitas.Matcher<TilesEntity>)Entitas.Matcher<TilesEntity>.AllOf(TilesComponentsLookup.CycleTrapType);
                matcher.componentNames = TilesComponentsLookup.componentNames;
                _matcherCycleTrapType = matcher;
            }

            return _matcherCycleTrapType;
        }
    }

    public static Entitas.IMatcher<TilesEntity> DamageType {
        get {
            if (_matcherDamageType == null) {
                var matcher = (Entitas.Matcher<TilesEntity>)Entitas.Matcher<TilesEntity>.AllOf(TilesComponentsLookup.DamageType);
                matcher.componentNames = TilesComponentsLookup.componentNames;
                _matcherDamageType = matcher;
            }

            return _matcherDamageType;
        }
    }

    /// <summary>
    /// Matches by component index alone, so an entity with Deadly and any other components also
    /// passes this matcher.
    /// </summary>
    public static Entitas.IMatcher<TilesEntity> Deadly {
        get {
            if (_matcherDeadly == null) {
                var matcher = (Entitas.Matcher<TilesEntity>)Entitas.Matcher<TilesEntity>.AllOf(TilesComponentsLookup.Deadly);
                matcher.componentNames = TilesComponentsLookup.componentNames;
                _matcherDeadly = matcher;
            }

            return _matcherDeadly;
        }
    }

    /// <summary>
    /// Same cached pattern, keyed by TilesComponentsLookup.Destroy; the matcher only tests for that
    /// component's presence and does nothing to the entities it selects.
    /// </summary>
    public static Entitas.IMatcher<TilesEntity> Destroy {
        get {
            if (_matcherDestroy == null) {
                var matcher = (Entitas.Matcher<TilesEntity>)Entitas.Matcher<TilesEntity>.AllOf(TilesComponentsLookup.Destroy);
                matcher.componentNames = TilesComponentsLookup.componentNames;
                _matcherDestroy = matcher;
            }

            return _matcherDestroy;
        }
    }

    public static Entitas.IMatcher<TilesEntity> DestructibleType {
        get {
            if (_matcherDestructibleType == null) {
                var matcher = (Entitas.Matcher<TilesEntity>)Entitas.Matcher<TilesEntity>.AllOf(TilesComponentsLookup.DestructibleType);
                matcher.componentNames = TilesComponentsLookup.componentNames;
                _matcherDestructibleType = matcher;
            }

            return _matcherDestructibleType;
        }
    }

    /// <summary>
    /// Each property reads its own index constant; copying a block to add a new component means
    /// changing the index, the field name and the returned field together, or the property will
    /// return another component's matcher.
    /// </summary>
    public static Entitas.IMatcher<TilesEntity> DontSpawn {
        get {
            if (_matcherDontSpawn == null) {
                var matcher = (Entitas.Matcher<TilesEntity>)Entitas.Matcher<TilesEntity>.AllOf(TilesComponentsLookup.DontSpawn);
                matcher.componentNames = TilesComponentsLookup.componentNames;
                _matcherDontSpawn = matcher;
            }

            return _matcherDontSpawn;
        }
    }

    /// <summary>
    /// Builds and caches the matcher for the EndingLineDistanceModificator index on first read,
    /// with names attached as for the others.
    /// </summary>
    public static Entitas.IMatcher<TilesEntity> EndingLineDistanceModificator {
        get {
            if (_matcherEndingLineDistanceModificator == null) {
                var matcher = (Entitas.Matcher<TilesEntity>)Entitas.Matcher<TilesEntity>.AllOf(TilesComponentsLookup.EndingLineDistanceModificator);
                matcher.componentNames = TilesComponentsLookup.componentNames;
                _matcherEndingLineDistanceModificator = matcher;
            }

            return _matcherEndingLineDistanceModificator;
        }
    }

    public static Entitas.IMatcher<TilesEntity> EndingLinePhase {
        get {
            if (_matcherEndingLinePhase == null) {
                var matcher = (Entitas.Matcher<TilesEntity>)Entitas.Matcher<TilesEntity>.AllOf(TilesComponentsLookup.EndingLinePhase);
                matcher.componentNames = TilesComponentsLookup.componentNames;
                _matcherEndingLinePhase = matcher;
            }

            return _matcherEndingLinePhase;
        }
    }

    /// <summary>
    /// Lazily cached single-component matcher for TilesComponentsLookup.EndOfLevel; read as often
    /// as needed without cost after the first call.
    /// </summary>
    public static Entitas.IMatcher<TilesEntity> EndOfLevel {
        get {
            if (_matcherEndOfLevel == null) {
                var matcher = (Entitas.Matcher<TilesEntity>)Entitas.Matcher<TilesEntity>.AllOf(TilesComponentsLookup.EndOfLevel);
                matcher.componentNames = TilesComponentsLookup.componentNames;
                _matcherEndOfLevel = matcher;
            }

            return _matcherEndOfLevel;
        }
    }

    public static Entitas.IMatcher<TilesEntity> Falling {
        get {
            if (_matcherFalling == null) {
                var matcher = (Entitas.Matcher<TilesEntity>)Entitas.Matcher<TilesEntity>.AllOf(TilesComponentsLookup.Falling);
                matcher.componentNames = TilesComponentsLookup.componentNames;
                _matcherFalling = matcher;
            }

            return _matcherFalling;
        }
    }

    /// <summary>
    /// The field is static, so the cached ForcedSafe matcher is shared across every context that
    /// works with TilesEntity, not owned by any one of them.
    /// </summary>
    public static Entitas.IMatcher<TilesEntity> ForcedSafe {
        get {
            if (_matcherForcedSafe == null) {
                var matcher = (Entitas.Matcher<TilesEntity>)Entitas.Matcher<TilesEntity>.AllOf(TilesComponentsLookup.ForcedSafe);
                matcher.componentNames = TilesComponentsLookup.componentNames;
                _matcherForcedSafe = matcher;
            }

            return _matcherForcedSafe;
        }
    }

    public static Entitas.IMatcher<TilesEntity> Height {
        get {
            if (_matcherHeight == null) {
                var matcher = (Entitas.Matcher<TilesEntity>)Entitas.Matcher<TilesEntity>.AllOf(TilesComponentsLookup.Height);
                matcher.componentNames = TilesComponentsLookup.componentNames;
                _matcherHeight = matcher;
            }

            return _matcherHeight;
        }
    }

    /// <summary>
    /// Matcher for TilesComponentsLookup.LastFallingRow, created once and reused for every later
    /// read.
    /// </summary>
    public static Entitas.IMatcher<TilesEntity> LastFallingRow {
        get {
            if (_matcherLastFallingRow == null) {
                var matcher = (Entitas.Matcher<TilesEntity>)Entitas.Matcher<TilesEntity>.AllOf(TilesComponentsLookup.LastFallingRow);
                matcher.componentNames = TilesComponentsLookup.componentNames;
                _matcherLastFallingRow = matcher;
            }

            return _matcherLastFallingRow;
        }
    }

    public static Entitas.IMatcher<TilesEntity> Parent {
        get {
            if (_matcherParent == null) {
                var matcher = (Entitas.Matcher<TilesEntity>)Entitas.Matcher<TilesEntity>.AllOf(TilesComponentsLookup.Parent);
                matcher.componentNames = TilesComponentsLookup.componentNames;
                _matcherParent = matcher;
            }

            return _matcherParent;
        }
    }

    /// <summary>
    /// Same pattern for the Position index; to match entities that also hold Rotation or Scale,
    /// pass these properties together to AllOf(params IMatcher[]) rather than altering any cached
    /// instance.
    /// </summary>
    public static Entitas.IMatcher<TilesEntity> Position {
        get {
            if (_matcherPosition == null) {
                var matcher = (Entitas.Matcher<TilesEntity>)Entitas.Matcher<TilesEntity>.AllOf(TilesComponentsLookup.Position);
                matcher.componentNames = TilesComponentsLookup.componentNames;
                _matcherPosition = matcher;
            }

            return _matcherPosition;
        }
    }

    public static Entitas.IMatcher<TilesEntity> Prefab {
        get {
            if (_matcherPrefab == null) {
                var matcher = (Entitas.Matcher<TilesEntity>)Entitas.Matcher<TilesEntity>.AllOf(TilesComponentsLookup.Prefab);
                matcher.componentNames = TilesComponentsLookup.componentNames;
                _matcherPrefab = matcher;
            }

            return _matcherPrefab;
        }
    }

    /// <summary>
    /// Matcher for the ProjectileTrap index; it does not also require Trap or TrapTile, which have
    /// their own properties.
    /// </summary>
    public static Entitas.IMatcher<TilesEntity> ProjectileTrap {
        get {
            if (_matcherProjectileTrap == null) {
                var matcher = (Entitas.Matcher<TilesEntity>)Entitas.Matcher<TilesEntity>.AllOf(TilesComponentsLookup.ProjectileTrap);
                matcher.componentNames = TilesComponentsLookup.componentNames;
                _matcherProjectileTrap = matcher;
            }

            return _matcherProjectileTrap;
        }
    }

    public static Entitas.IMatcher<TilesEntity> RandomizedWeight {
        get {
            if (_matcherRandomizedWeight == null) {
                var matcher = (Entitas.Matcher<TilesEntity>)Entitas.Matcher<TilesEntity>.AllOf(TilesComponentsLookup.RandomizedWeight);
                matcher.componentNames = TilesComponentsLookup.componentNames;
                _matcherRandomizedWeight = matcher;
            }

            return _matcherRandomizedWeight;
        }
    }

    /// <summary>
    /// Built lazily for TilesComponentsLookup.RayOfLight and stored in its own field, so reading it
    /// has no effect on any other property's cache.
    /// </summary>
    public static Entitas.IMatcher<TilesEntity> RayOfLight {
        get {
            if (_matcherRayOfLight == null) {
                var matcher = (Entitas.Matcher<TilesEntity>)Entitas.Matcher<TilesEntity>.AllOf(TilesComponentsLookup.RayOfLight);
                matcher.componentNames = TilesComponentsLookup.componentNames;
                _matcherRayOfLight = matcher;
            }

            return _matcherRayOfLight;
        }
    }

    /// <summary>
    /// Single-component matcher for RequestTrapStateChange; like the others it is created once, on
    /// the first read.
    /// </summary>
    public static Entitas.IMatcher<TilesEntity> RequestTrapStateChange {
        get {
            if (_matcherRequestTrapStateChange == null) {
                var matcher = (Entitas.Matcher<TilesEntity>)Entitas.Matcher<TilesEntity>.AllOf(TilesComponentsLookup.RequestTrapStateChange);
                matcher.componentNames = TilesComponentsLookup.componentNames;
                _matcherRequestTrapStateChange = matcher;
            }

            return _matcherRequestTrapStateChange;
        }
    }

    public static Entitas.IMatcher<TilesEntity> Rotation {
        get {
            if (_matcherRotation == null) {
                var matcher = (Entitas.Matcher<TilesEntity>)Entitas.Matcher<TilesEntity>.AllOf(TilesComponentsLookup.Rotation);
                matcher.componentNames = TilesComponentsLookup.componentNames;
                _matcherRotation = matcher;
            }

            return _matcherRotation;
        }
    }

    public static Entitas.IMatcher<TilesEntity> Scale {
        get {
            if (_matcherScale == null) {
                var matcher = (Entitas.Matcher<TilesEntity>)Entitas.Matcher<TilesEntity>.AllOf(TilesComponentsLookup.Scale);
                matcher.componentNames = TilesComponentsLookup.componentNames;
                _matcherScale = matcher;
            }

            return _matcherScale;
        }
    }

    /// <summary>
    /// Cached matcher for the ScheduleTrapAlertIndicator index, with component names set before it
    /// is stored.
    /// </summary>
    public static Entitas.IMatcher<TilesEntity> ScheduleTrapAlertIndicator {
        get {
            if (_matcherScheduleTrapAlertIndicator == null) {
                var matcher = (Entitas.Matcher<TilesEntity>)Entitas.Matcher<TilesEntity>.AllOf(TilesComponentsLookup.ScheduleTrapAlertIndicator);
                matcher.componentNames = TilesComponentsLookup.componentNames;
                _matcherScheduleTrapAlertIndicator = matcher;
            }

            return _matcherScheduleTrapAlertIndicator;
        }
    }

    public static Entitas.IMatcher<TilesEntity> ShooterCycleTrap {
        get {
            if (_matcherShooterCycleTrap == null) {
                var matcher = (Entitas.Matcher<TilesEntity>)Entitas.Matcher<TilesEntity>.AllOf(TilesComponentsLookup.ShooterCycleTrap);
                matcher.componentNames = TilesComponentsLookup.componentNames;
                _matcherShooterCycleTrap = matcher;
            }

            return _matcherShooterCycleTrap;
        }
    }

    public static Entitas.IMatcher<TilesEntity> SwitchTile {
        get {
            if (_matcherSwitchTile == null) {
                var matcher = (Entitas.Matcher<TilesEntity>)Entitas.Matcher<TilesEntity>.AllOf(TilesComponentsLookup.SwitchTile);
                matcher.componentNames = TilesComponentsLookup.componentNames;
                _matcherSwitchTile = matcher;
            }

            return _matcherSwitchTile;
        }
    }

    /// <summary>
    /// Worked trace: reading TilesMatcher.Tile twice yields one matcher built for
    /// TilesComponentsLookup.Tile, and both reads return that same reference.
    /// </summary>
    public static Entitas.IMatcher<TilesEntity> Tile {
        get {
            if (_matcherTile == null) {
                var matcher = (Entitas.Matcher<TilesEntity>)Entitas.Matcher<TilesEntity>.AllOf(TilesComponentsLookup.Tile);
                matcher.componentNames = TilesComponentsLookup.componentNames;
                _matcherTile = matcher;
            }

            return _matcherTile;
        }
    }

    public static Entitas.IMatcher<TilesEntity> TileCoords {
        get {
            if (_matcherTileCoords == null) {
                var matcher = (Entitas.Matcher<TilesEntity>)Entitas.Matcher<TilesEntity>.AllOf(TilesComponentsLookup.TileCoords);
                matcher.componentNames = TilesComponentsLookup.componentNames;
                _matcherTileCoords = matcher;
            }

            return _matcherTileCoords;
        }
    }

    /// <summary>
    /// Matcher for the TileGenerationPhase index, created on first read and returned from the
    /// static cache afterwards.
    /// </summary>
    public static Entitas.IMatcher<TilesEntity> TileGenerationPhase {
        get {
            if (_matcherTileGenerationPhase == null) {
                var matcher = (Entitas.Matcher<TilesEntity>)Entitas.Matcher<TilesEntity>.AllOf(TilesComponentsLookup.TileGenerationPhase);
                matcher.componentNames = TilesComponentsLookup.componentNames;
                _matcherTileGenerationPhase = matcher;
            }

            return _matcherTileGenerationPhase;
        }
    }

    public static Entitas.IMatcher<TilesEntity> TileRotation {
        get {
            if (_matcherTileRotation == null) {
                var matcher = (Entitas.Matcher<TilesEntity>)Entitas.Matcher<TilesEntity>.AllOf(TilesComponentsLookup.TileRotation);
                matcher.componentNames = TilesComponentsLookup.componentNames;
                _matcherTileRotation = matcher;
            }

            return _matcherTileRotation;
        }
    }

    public static Entitas.IMatcher<TilesEntity> TilesetChild {
        get {
            if (_matcherTilesetChild == null) {
                var matcher = (Entitas.Matcher<TilesEntity>)Entitas.Matcher<TilesEntity>.AllOf(TilesComponentsLookup.TilesetChild);
                matcher.componentNames = TilesComponentsLookup.componentNames;
                _matcherTilesetChild = matcher;
            }

            return _matcherTilesetChild;
        }
    }

    /// <summary>
    /// Matcher for TilesComponentsLookup.TilesetInstance, separate from TilesetChild above; each is
    /// cached in its own field.
    /// </summary>
    public static Entitas.IMatcher<TilesEntity> TilesetInstance {
        get {
            if (_matcherTilesetInstance == null) {
                var matcher = (Entitas.Matcher<TilesEntity>)Entitas.Matcher<TilesEntity>.AllOf(TilesComponentsLookup.TilesetInstance);
                matcher.componentNames = TilesComponentsLookup.componentNames;
                _matcherTilesetInstance = matcher;
            }

            return _matcherTilesetInstance;
        }
    }

    public static Entitas.IMatcher<TilesEntity> TileType {
        get {
            if (_matcherTileType == null) {
                var matcher = (Entitas.Matcher<TilesEntity>)Entitas.Matcher<TilesEntity>.AllOf(TilesComponentsLookup.TileType);
                matcher.componentNames = TilesComponentsLookup.componentNames;
                _matcherTileType = matcher;
            }

            return _matcherTileType;
        }
    }

    /// <summary>
    /// Cached matcher for the Timer index; it is a different index and instance from CyclesTimer
    /// and TimeSinceLastFallenRow.
    /// </summary>
    public static Entitas.IMatcher<TilesEntity> Timer {
        get {
            if (_matcherTimer == null) {
                var matcher = (Entitas.Matcher<TilesEntity>)Entitas.Matcher<TilesEntity>.AllOf(TilesComponentsLookup.Timer);
                matcher.componentNames = TilesComponentsLookup.componentNames;
                _matcherTimer = matcher;
            }

            return _matcherTimer;
        }
    }

    public static Entitas.IMatcher<TilesEntity> TimeSinceLastFallenRow {
        get {
            if (_matcherTimeSinceLastFallenRow == null) {
                var matcher = (Entitas.Matcher<TilesEntity>)Entitas.Matcher<TilesEntity>.AllOf(TilesComponentsLookup.TimeSinceLastFallenRow);
                matcher.componentNames = TilesComponentsLookup.componentNames;
                _matcherTimeSinceLastFallenRow = matcher;
            }

            return _matcherTimeSinceLastFallenRow;
        }
    }

    public static Entitas.IMatcher<TilesEntity> TrapBehaviour {
        get {
            if (_matcherTrapBehaviour == null) {
                var matcher = (Entitas.Matcher<TilesEntity>)Entitas.Matcher<TilesEntity>.AllOf(TilesComponentsLookup.TrapBehaviour);
                matcher.componentNames = TilesComponentsLookup.componentNames;
                _matcherTrapBehaviour = matcher;
            }

            return _matcherTrapBehaviour;
        }
    }

    /// <summary>
    /// Matcher for the Trap index only; it does not also require TrapId, TrapTile or TrapBehaviour.
    /// </summary>
    public static Entitas.IMatcher<TilesEntity> Trap {
        get {
            if (_matcherTrap == null) {
                var matcher = (Entitas.Matcher<TilesEntity>)Entitas.Matcher<TilesEntity>.AllOf(TilesComponentsLookup.Trap);
                matcher.componentNames = TilesComponentsLookup.componentNames;
                _matcherTrap = matcher;
            }

            return _matcherTrap;
        }
    }

    public static Entitas.IMatcher<TilesEntity> TrapId {
        get {
            if (_matcherTrapId == null) {
                var matcher = (Entitas.Matcher<TilesEntity>)Entitas.Matcher<TilesEntity>.AllOf(TilesComponentsLookup.TrapId);
                matcher.componentNames = TilesComponentsLookup.componentNames;
                _matcherTrapId = matcher;
            }

            return _matcherTrapId;
        }
    }

    public static Entitas.IMatcher<TilesEntity> TrapTile {
        get {
            if (_matcherTrapTile == null) {
                var matcher = (Entitas.Matcher<TilesEntity>)Entitas.Matcher<TilesEntity>.AllOf(TilesComponentsLookup.TrapTile);
                matcher.componentNames = TilesComponentsLookup.componentNames;
                _matcherTrapTile = matcher;
            }

            return _matcherTrapTile;
        }
    }

    /// <summary>
    /// Lazily created matcher for TilesComponentsLookup.ValidPath, with names attached as for every
    /// property here.
    /// </summary>
    public static Entitas.IMatcher<TilesEntity> ValidPath {
        get {
            if (_matcherValidPath == null) {
                var matcher = (Entitas.Matcher<TilesEntity>)Entitas.Matcher<TilesEntity>.AllOf(TilesComponentsLookup.ValidPath);
                matcher.componentNames = TilesComponentsLookup.componentNames;
                _matcherValidPath = matcher;
            }

            return _matcherValidPath;
        }
    }

    public static Entitas.IMatcher<TilesEntity> Walkable {
        get {
            if (_matcherWalkable == null) {
                var matcher = (Entitas.Matcher<TilesEntity>)Entitas.Matcher<TilesEntity>.AllOf(TilesComponentsLookup.Walkable);
                matcher.componentNames = TilesComponentsLookup.componentNames;
                _matcherWalkable = matcher;
            }

            return _matcherWalkable;
        }
    }

    public static Entitas.IMatcher<TilesEntity> WaterTile {
        get {
            if (_matcherWaterTile == null) {
                var matcher = (Entitas.Matcher<TilesEntity>)Entitas.Matcher<TilesEntity>.AllOf(TilesComponentsLookup.WaterTile);
                matcher.componentNames = TilesComponentsLookup.componentNames;
                _matcherWaterTile = matcher;
            }

            return _matcherWaterTile;
        }
    }

    /// <summary>
    /// Last cached property; like the others, the index, field and getter in this block must all
    /// name WaveApperancePattern.
    /// </summary>
    public static Entitas.IMatcher<TilesEntity> WaveApperancePattern {
        get {
            if (_matcherWaveApperancePattern == null) {
                var matcher = (Entitas.Matcher<TilesEntity>)Entitas.Matcher<TilesEntity>.AllOf(TilesComponentsLookup.WaveApperancePattern);
                matcher.componentNames = TilesComponentsLookup.componentNames;
                _matcherWaveApperancePattern = matcher;
            }

            return _matcherWaveApperancePattern;
        }
    }

    /// <summary>
    /// Passes raw component indices straight to Entitas and returns the result without caching, so
    /// each call makes a new matcher. This wrapper sets no componentNames on it, unlike the
    /// properties above. For example, AllOf(TilesComponentsLookup.Trap,
    /// TilesComponentsLookup.TrapId) accepts only entities that hold both components.
    /// </summary>
    public static Entitas.IAllOfMatcher<TilesEntity> AllOf(params int[] indices) {
        return Entitas.Matcher<TilesEntity>.AllOf(indices);
    }

    /// <summary>
    /// Combines the indices of the given matchers into one all-of matcher, so
    /// AllOf(TilesMatcher.Position, TilesMatcher.Rotation) selects entities with both components. A
    /// new matcher is returned on each call, and the cached inputs are left unchanged.
    /// </summary>
    public static Entitas.IAllOfMatcher<TilesEntity> AllOf(params Entitas.IMatcher<TilesEntity>[] matchers) {
        return Entitas.Matcher<TilesEntity>.AllOf(matchers);
    }

    /// <summary>
    /// Any-of form over raw indices: an entity passes if it holds at least one of the listed
    /// components. Like AllOf it is not cached, so callers that need it often should keep the
    /// result.
    /// </summary>
    public static Entitas.IAnyOfMatcher<TilesEntity> AnyOf(params int[] indices) {
        return Entitas.Matcher<TilesEntity>.AnyOf(indices);
    }

    /// <summary>
    /// Any-of form over existing matchers: for example, AnyOf(TilesMatcher.Falling,
    /// TilesMatcher.Deadly) accepts entities holding either component or both. The result is new on
    /// each call and the matchers passed in are not modified.
    /// </summary>
    public static Entitas.IAnyOfMatcher<TilesEntity> AnyOf(params Entitas.IMatcher<TilesEntity>[] matchers) {
        return Entitas.Matcher<TilesEntity>.AnyOf(matchers);
    }
}
