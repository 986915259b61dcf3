/*
 * Gives each meta context component slot a typed entry point on top of the Entitas base Entity.
 * Each member looks up its slot index in MetaComponentsLookup and delegates to the base
 * GetComponent, HasComponent, CreateComponent, AddComponent, ReplaceComponent and RemoveComponent.
 * Storage, pooling and change events therefore all stay in the base class. Setters take an
 * instance from CreateComponent, write every field and only then add or replace it, so observers
 * see finished data. Throughout, Add needs an empty slot, Remove and the typed getters need a
 * filled one, and Replace works on both.
 */
using Zalvevex;
using Zalvevex.Ads;

/// <summary>
/// Entity type for the meta context (progress, skins, ads, revive and session state). Each
/// property or method group below reads, adds, replaces or removes one component slot, addressed
/// by its index in MetaComponentsLookup. Value components come in Add/Replace/Remove trios; flag
/// components are one bool property.
/// </summary>
public sealed class MetaEntity : Entitas.Entity, IBiomeEntity, IDestroyEntity
{
    /// <summary>
    /// Casts whatever GetComponent returns for the ActiveInitialOffer slot. Entitas throws when
    /// that slot is empty, so callers check hasActiveInitialOffer first. The returned object is the
    /// live stored instance: writing its value field directly changes the entity but raises no
    /// replace event, so observers never hear of it.
    /// </summary>
    public Zalvevex.InitialOffer.ActiveInitialOfferComponent activeInitialOffer { get { return (Zalvevex.InitialOffer.ActiveInitialOfferComponent)GetComponent(MetaComponentsLookup.ActiveInitialOffer); } }
    public bool hasActiveInitialOffer { get { return HasComponent(MetaComponentsLookup.ActiveInitialOffer); } }

    /// <summary>
    /// Fills an empty slot only. Entitas AddComponent throws if the entity already has an
    /// ActiveInitialOffer, so code that can run more than once for the same entity calls
    /// ReplaceActiveInitialOffer instead.
    /// </summary>
    public void AddActiveInitialOffer(Zalvevex.SpecialOfferShopItem newValue)
    {
        var index = MetaComponentsLookup.ActiveInitialOffer;
        // CreateComponent hands back a pooled instance when this slot's pool holds one, and a new
        // one otherwise. The value field can therefore still hold a previous owner's offer until
        // the next line overwrites it.
        var component = (Zalvevex.InitialOffer.ActiveInitialOfferComponent)CreateComponent(index, typeof(Zalvevex.InitialOffer.ActiveInitialOfferComponent));
        component.value = newValue;
        // Attaching comes last because the base class raises its component-added event here.
        // Groups and reactive systems that read value at that moment then see the new offer rather
        // than a stale pooled one.
        AddComponent(index, component);
    }

    /// <summary>
    /// Works whether or not the slot is filled. Entitas adds the component when it is absent. When
    /// it is present, Entitas swaps it in, raises the replaced event and pushes the old instance
    /// back into the pool. A reference kept to the previous component may later be handed to
    /// another entity by that pool.
    /// </summary>
    public void ReplaceActiveInitialOffer(Zalvevex.SpecialOfferShopItem newValue)
    {
        var index = MetaComponentsLookup.ActiveInitialOffer;
        var component = (Zalvevex.InitialOffer.ActiveInitialOfferComponent)CreateComponent(index, typeof(Zalvevex.InitialOffer.ActiveInitialOfferComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Entitas throws when the slot is already empty, so guard with hasActiveInitialOffer where the
    /// offer may already have been cleared. The removed instance goes back to the component pool
    /// for reuse.
    /// </summary>
    public void RemoveActiveInitialOffer()
    {
        RemoveComponent(MetaComponentsLookup.ActiveInitialOffer);
    }

    /// <summary>
    /// Record describing one finished ad in five fields: id, type, status, placement and
    /// timeSinceLaunch. The two setters below always write all five together.
    /// </summary>
    public Zalvevex.AdEndDataComponent adEndData { get { return (Zalvevex.AdEndDataComponent)GetComponent(MetaComponentsLookup.AdEndData); } }
    public bool hasAdEndData { get { return HasComponent(MetaComponentsLookup.AdEndData); } }

    /// <summary>
    /// All five fields are assigned because CreateComponent may return a pooled instance that still
    /// carries another ad's id or placement. Leaving out any one assignment would carry that old
    /// value into the new record.
    /// </summary>
    public void AddAdEndData(string newId, Zalvevex.Common.AdProvider.AdType newType, Zalvevex.Common.AdProvider.AdStatus newStatus, string newPlacement, float newTimeSinceLaunch)
    {
        var index = MetaComponentsLookup.AdEndData;
        var component = (Zalvevex.AdEndDataComponent)CreateComponent(index, typeof(Zalvevex.AdEndDataComponent));
        component.id = newId;
        component.type = newType;
        component.status = newStatus;
        component.placement = newPlacement;
        component.timeSinceLaunch = newTimeSinceLaunch;
        // Only after the fifth field is written is the record attached. Anything reacting to the
        // add therefore reads a complete set of id, type, status, placement and time.
        AddComponent(index, component);
    }

    /// <summary>
    /// There is no single-field update: each call builds a whole new record. To change only the
    /// status, pass the other four from the current one: ReplaceAdEndData(adEndData.id,
    /// adEndData.type, newStatus, adEndData.placement, adEndData.timeSinceLaunch). Those arguments
    /// are evaluated before the old instance is returned to the pool, so their values are captured
    /// first.
    /// </summary>
    public void ReplaceAdEndData(string newId, Zalvevex.Common.AdProvider.AdType newType, Zalvevex.Common.AdProvider.AdStatus newStatus, string newPlacement, float newTimeSinceLaunch)
    {
        var index = MetaComponentsLookup.AdEndData;
        var component = (Zalvevex.AdEndDataComponent)CreateComponent(index, typeof(Zalvevex.AdEndDataComponent));
        component.id = newId;
        component.type = newType;
        component.status = newStatus;
        component.placement = newPlacement;
        component.timeSinceLaunch = newTimeSinceLaunch;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Throws in Entitas if no ad record is stored. Pair it with hasAdEndData when the clear can be
    /// reached twice.
    /// </summary>
    public void RemoveAdEndData()
    {
        RemoveComponent(MetaComponentsLookup.AdEndData);
    }

    /// <summary>
    /// AdReady and AdStart share one shape, a single adType field, but occupy separate slots. One
    /// entity can therefore carry both at once with different ad types.
    /// </summary>
    public Zalvevex.AdReadyComponent adReady { get { return (Zalvevex.AdReadyComponent)GetComponent(MetaComponentsLookup.AdReady); } }
    public bool hasAdReady { get { return HasComponent(MetaComponentsLookup.AdReady); } }

    /// <summary>
    /// The slot holds only one ad type at a time. A ready notice for a second type must go through
    /// ReplaceAdReady, because this method throws when the slot is already filled.
    /// </summary>
    public void AddAdReady(Zalvevex.Common.AdProvider.AdType newAdType)
    {
        var index = MetaComponentsLookup.AdReady;
        var component = (Zalvevex.AdReadyComponent)CreateComponent(index, typeof(Zalvevex.AdReadyComponent));
        component.adType = newAdType;
        AddComponent(index, component);
    }

    public void ReplaceAdReady(Zalvevex.Common.AdProvider.AdType newAdType)
    {
        var index = MetaComponentsLookup.AdReady;
        var component = (Zalvevex.AdReadyComponent)CreateComponent(index, typeof(Zalvevex.AdReadyComponent));
        component.adType = newAdType;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Removing AdReady leaves AdStart untouched; the two slots are never cleared together by this
    /// type.
    /// </summary>
    public void RemoveAdReady()
    {
        RemoveComponent(MetaComponentsLookup.AdReady);
    }

    /// <summary>
    /// A separate slot from AdReady. Setting it neither reads nor clears adReady, so moving from
    /// ready to started needs an explicit remove or replace of that other component.
    /// </summary>
    public Zalvevex.AdStartComponent adStart { get { return (Zalvevex.AdStartComponent)GetComponent(MetaComponentsLookup.AdStart); } }
    public bool hasAdStart { get { return HasComponent(MetaComponentsLookup.AdStart); } }

    /// <summary>
    /// Throws if an AdStart is already attached; a repeated start for the same entity must go
    /// through ReplaceAdStart.
    /// </summary>
    public void AddAdStart(Zalvevex.Common.AdProvider.AdType newAdType)
    {
        var index = MetaComponentsLookup.AdStart;
        var component = (Zalvevex.AdStartComponent)CreateComponent(index, typeof(Zalvevex.AdStartComponent));
        component.adType = newAdType;
        AddComponent(index, component);
    }

    public void ReplaceAdStart(Zalvevex.Common.AdProvider.AdType newAdType)
    {
        var index = MetaComponentsLookup.AdStart;
        var component = (Zalvevex.AdStartComponent)CreateComponent(index, typeof(Zalvevex.AdStartComponent));
        component.adType = newAdType;
        ReplaceComponent(index, component);
    }

    public void RemoveAdStart()
    {
        RemoveComponent(MetaComponentsLookup.AdStart);
    }

    /// <summary>
    /// Count kept as a plain int. Nothing in these members enforces a lower bound or prevents
    /// negative values.
    /// </summary>
    public Zalvevex.AdsWatchedComponent adsWatched { get { return (Zalvevex.AdsWatchedComponent)GetComponent(MetaComponentsLookup.AdsWatched); } }
    public bool hasAdsWatched { get { return HasComponent(MetaComponentsLookup.AdsWatched); } }

    public void AddAdsWatched(int newValue)
    {
        var index = MetaComponentsLookup.AdsWatched;
        var component = (Zalvevex.AdsWatchedComponent)CreateComponent(index, typeof(Zalvevex.AdsWatchedComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Increment pattern: ReplaceAdsWatched(adsWatched.value + 1) turns 3 into 4. Reading
    /// adsWatched throws if the slot is empty, so the first write goes through AddAdsWatched or a
    /// Replace with a literal starting value. In an unchecked context, int.MaxValue + 1 wraps to
    /// int.MinValue.
    /// </summary>
    public void ReplaceAdsWatched(int newValue)
    {
        var index = MetaComponentsLookup.AdsWatched;
        var component = (Zalvevex.AdsWatchedComponent)CreateComponent(index, typeof(Zalvevex.AdsWatchedComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveAdsWatched()
    {
        RemoveComponent(MetaComponentsLookup.AdsWatched);
    }

    /// <summary>
    /// Returns the wrapper around the whole listener list. Its value list is the very object the
    /// single-listener helpers further down mutate in place.
    /// </summary>
    public AdsWatchedListenerComponent adsWatchedListener { get { return (AdsWatchedListenerComponent)GetComponent(MetaComponentsLookup.AdsWatchedListener); } }
    public bool hasAdsWatchedListener { get { return HasComponent(MetaComponentsLookup.AdsWatchedListener); } }

    /// <summary>
    /// Stores the caller's list by reference, not a copy. Later changes the caller makes to that
    /// list show up here without any event. Passing a List picks this overload, which throws on a
    /// filled slot; passing one listener picks the helper further down.
    /// </summary>
    public void AddAdsWatchedListener(System.Collections.Generic.List<IAdsWatchedListener> newValue)
    {
        var index = MetaComponentsLookup.AdsWatchedListener;
        var component = (AdsWatchedListenerComponent)CreateComponent(index, typeof(AdsWatchedListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Puts in a new wrapper that points at newValue. When newValue is the list already stored,
    /// only the wrapper changes; that is how the helpers below announce edits to the same list.
    /// </summary>
    public void ReplaceAdsWatchedListener(System.Collections.Generic.List<IAdsWatchedListener> newValue)
    {
        var index = MetaComponentsLookup.AdsWatchedListener;
        var component = (AdsWatchedListenerComponent)CreateComponent(index, typeof(AdsWatchedListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Drops the component, and with it the reference to every listener at once. The list itself is
    /// not cleared, so any other holder of it still sees the old entries.
    /// </summary>
    public void RemoveAdsWatchedListener()
    {
        RemoveComponent(MetaComponentsLookup.AdsWatchedListener);
    }

    /// <summary>
    /// Adds one listener to the list, starting a new list when there is none. The list is re-set
    /// through ReplaceAdsWatchedListener, so the change event fires even though the same list is kept.
    /// </summary>
    public void AddAdsWatchedListener(IAdsWatchedListener value)
    {
        // With no component yet, a fresh list is created. Otherwise the stored list is reused, so
        // the add below changes the list that observers already hold.
        var listeners = hasAdsWatchedListener
            ? adsWatchedListener.value
            : new System.Collections.Generic.List<IAdsWatchedListener>();
        // List.Add does not check for duplicates. Adding the same listener twice stores it twice,
        // and one later remove call takes out only one of the copies.
        listeners.Add(value);
        // Example: on an entity with no slot, adding A creates [A] and this Replace attaches the
        // component. Adding B then yields [A, B] in the same list object, and Replace re-sets it
        // with a new wrapper.
        ReplaceAdsWatchedListener(listeners);
    }

    /// <summary>
    /// Expects the listener component to be present. When the last listener goes, the component
    /// is removed unless removeComponentWhenEmpty is false.
    /// </summary>
    public void RemoveAdsWatchedListener(IAdsWatchedListener value, bool removeComponentWhenEmpty = true)
    {
        // Reading adsWatchedListener throws in Entitas when the slot is empty. Calling this on an
        // entity that never had a listener therefore fails here, before anything is removed.
        var listeners = adsWatchedListener.value;
        // List.Remove takes out only the first equal entry. When the listener is absent it returns
        // false without error, the count stays as it was, and the replace below still runs.
        listeners.Remove(value);
        // Example with the default true: [A, B] minus A leaves [B] and the list is re-set. Then
        // [B] minus B leaves [], so the whole component is removed and hasAdsWatchedListener
        // becomes false.
        if (removeComponentWhenEmpty && listeners.Count == 0)
        {
            RemoveAdsWatchedListener();
        }
        else
        {
            // Also reached for an empty list when removeComponentWhenEmpty is false. That leaves a
            // component whose list has zero entries, so hasAdsWatchedListener stays true.
            ReplaceAdsWatchedListener(listeners);
        }
    }

    /// <summary>
    /// Single int. The setters never compare against the stored value, so keeping only a higher
    /// score is left to the caller.
    /// </summary>
    public Zalvevex.BestScoreComponent bestScore { get { return (Zalvevex.BestScoreComponent)GetComponent(MetaComponentsLookup.BestScore); } }
    public bool hasBestScore { get { return HasComponent(MetaComponentsLookup.BestScore); } }

    public void AddBestScore(int newValue)
    {
        var index = MetaComponentsLookup.BestScore;
        var component = (Zalvevex.BestScoreComponent)CreateComponent(index, typeof(Zalvevex.BestScoreComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Recording a new best is conditional on the caller's side. With bestScore.value at 120 and a
    /// run of 150, ReplaceBestScore(150) stores 150. With a run of 90 the call must be skipped, or
    /// 90 overwrites 120.
    /// </summary>
    public void ReplaceBestScore(int newValue)
    {
        var index = MetaComponentsLookup.BestScore;
        var component = (Zalvevex.BestScoreComponent)CreateComponent(index, typeof(Zalvevex.BestScoreComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBestScore()
    {
        RemoveComponent(MetaComponentsLookup.BestScore);
    }

    /// <summary>
    /// BiomeComponent held in the meta slot; its value is a Zalvevex.Board.Biome read through
    /// biome.value.
    /// </summary>
    public Zalvevex.Board.BiomeComponent biome { get { return (Zalvevex.Board.BiomeComponent)GetComponent(MetaComponentsLookup.Biome); } }
    public bool hasBiome { get { return HasComponent(MetaComponentsLookup.Biome); } }

    /// <summary>
    /// Throws if a biome is already set. Changing the biome later goes through ReplaceBiome, which
    /// observers see as a replace rather than an add.
    /// </summary>
    public void AddBiome(Zalvevex.Board.Biome newValue)
    {
        var index = MetaComponentsLookup.Biome;
        var component = (Zalvevex.Board.BiomeComponent)CreateComponent(index, typeof(Zalvevex.Board.BiomeComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBiome(Zalvevex.Board.Biome newValue)
    {
        var index = MetaComponentsLookup.Biome;
        var component = (Zalvevex.Board.BiomeComponent)CreateComponent(index, typeof(Zalvevex.Board.BiomeComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBiome()
    {
        RemoveComponent(MetaComponentsLookup.Biome);
    }

    /// <summary>
    /// Holds one listener, not a list, and there is no helper to register a second one. A new
    /// listener passed to ReplaceChangeColorsRequestListener displaces the previous one.
    /// </summary>
    public Zalvevex.ChangeColorsRequestListenerComponent changeColorsRequestListener { get { return (Zalvevex.ChangeColorsRequestListenerComponent)GetComponent(MetaComponentsLookup.ChangeColorsRequestListener); } }
    public bool hasChangeColorsRequestListener { get { return HasComponent(MetaComponentsLookup.ChangeColorsRequestListener); } }

    /// <summary>
    /// Only for an empty slot. With a listener already present, Entitas throws rather than storing
    /// the new one beside it.
    /// </summary>
    public void AddChangeColorsRequestListener(Zalvevex.IChangeColorsRequestListener newListener)
    {
        var index = MetaComponentsLookup.ChangeColorsRequestListener;
        var component = (Zalvevex.ChangeColorsRequestListenerComponent)CreateComponent(index, typeof(Zalvevex.ChangeColorsRequestListenerComponent));
        component.listener = newListener;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces whatever listener is stored, or attaches this one if none is; the displaced
    /// listener is no longer referenced by the entity.
    /// </summary>
    public void ReplaceChangeColorsRequestListener(Zalvevex.IChangeColorsRequestListener newListener)
    {
        var index = MetaComponentsLookup.ChangeColorsRequestListener;
        var component = (Zalvevex.ChangeColorsRequestListenerComponent)CreateComponent(index, typeof(Zalvevex.ChangeColorsRequestListenerComponent));
        component.listener = newListener;
        ReplaceComponent(index, component);
    }

    public void RemoveChangeColorsRequestListener()
    {
        RemoveComponent(MetaComponentsLookup.ChangeColorsRequestListener);
    }

    /// <summary>
    /// One static instance shared by every MetaEntity. It is used only when this slot's pool is
    /// empty, so raising the flag need not allocate.
    /// </summary>
    private static readonly Zalvevex.CloudSaveSyncCompletedComponent cloudSaveSyncCompletedComponent = new Zalvevex.CloudSaveSyncCompletedComponent();

    /// <summary>
    /// Reads presence only. The flag carries no data of its own: true means the component is
    /// attached, false means it is not.
    /// </summary>
    public bool flagCloudSaveSyncCompleted
    {
        get { return HasComponent(MetaComponentsLookup.CloudSaveSyncCompleted); }
        set
        {
            // Guards both directions. Setting true when already set would make AddComponent throw,
            // and setting false when unset would make RemoveComponent throw. Repeated assignments
            // of the same value therefore do nothing and raise no event.
            if (value != flagCloudSaveSyncCompleted)
            {
                var index = MetaComponentsLookup.CloudSaveSyncCompleted;
                if (value)
                {
                    // The pool is a stack kept per slot index; after a RemoveComponent the removed
                    // instance of this component sits on it.
                    var componentPool = GetComponentPool(index);
                    // Count is checked before Pop because popping an empty stack throws; the
                    // shared static instance covers that case.
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : cloudSaveSyncCompletedComponent;

                    AddComponent(index, component);
                }
                else
                {
                    // Entitas pushes the removed instance onto the pool, and that instance may be
                    // the shared static one. The next true assignment therefore usually pops it
                    // back instead of reaching the static field.
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Count of consecutive days as an int; nothing here resets it or checks that it is positive.
    /// </summary>
    public Zalvevex.ConsecutiveDaysComponent consecutiveDays { get { return (Zalvevex.ConsecutiveDaysComponent)GetComponent(MetaComponentsLookup.ConsecutiveDays); } }
    public bool hasConsecutiveDays { get { return HasComponent(MetaComponentsLookup.ConsecutiveDays); } }

    public void AddConsecutiveDays(int newValue)
    {
        var index = MetaComponentsLookup.ConsecutiveDays;
        var component = (Zalvevex.ConsecutiveDaysComponent)CreateComponent(index, typeof(Zalvevex.ConsecutiveDaysComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Example: with consecutiveDays.value of 4 and a new qualifying day, ReplaceConsecutiveDays(5)
    /// extends the count, while writing 1 restarts it. Which one to write is decided by the caller,
    /// not by this entity.
    /// </summary>
    public void ReplaceConsecutiveDays(int newValue)
    {
        var index = MetaComponentsLookup.ConsecutiveDays;
        var component = (Zalvevex.ConsecutiveDaysComponent)CreateComponent(index, typeof(Zalvevex.ConsecutiveDaysComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveConsecutiveDays()
    {
        RemoveComponent(MetaComponentsLookup.ConsecutiveDays);
    }

    /// <summary>
    /// The ConsecutiveDays value and this listener list live in separate slots. Removing the value
    /// leaves the listeners attached, and the reverse also holds.
    /// </summary>
    public ConsecutiveDaysListenerComponent consecutiveDaysListener { get { return (ConsecutiveDaysListenerComponent)GetComponent(MetaComponentsLookup.ConsecutiveDaysListener); } }
    public bool hasConsecutiveDaysListener { get { return HasComponent(MetaComponentsLookup.ConsecutiveDaysListener); } }

    /// <summary>
    /// Stores the given list by reference and throws if a listener list is already attached.
    /// </summary>
    public void AddConsecutiveDaysListener(System.Collections.Generic.List<IConsecutiveDaysListener> newValue)
    {
        var index = MetaComponentsLookup.ConsecutiveDaysListener;
        var component = (ConsecutiveDaysListenerComponent)CreateComponent(index, typeof(ConsecutiveDaysListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceConsecutiveDaysListener(System.Collections.Generic.List<IConsecutiveDaysListener> newValue)
    {
        var index = MetaComponentsLookup.ConsecutiveDaysListener;
        var component = (ConsecutiveDaysListenerComponent)CreateComponent(index, typeof(ConsecutiveDaysListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveConsecutiveDaysListener()
    {
        RemoveComponent(MetaComponentsLookup.ConsecutiveDaysListener);
    }

    /// <summary>
    /// Adds one listener to the list, starting a new list when there is none. The list is re-set
    /// through ReplaceConsecutiveDaysListener, so the change event fires even though the same list is kept.
    /// </summary>
    public void AddConsecutiveDaysListener(IConsecutiveDaysListener value)
    {
        // Reuses the stored list when one exists, so all registrations end up in one list. The
        // first call creates the list that later calls extend.
        var listeners = hasConsecutiveDaysListener
            ? consecutiveDaysListener.value
            : new System.Collections.Generic.List<IConsecutiveDaysListener>();
        // No duplicate check: one listener registered twice occupies two entries.
        listeners.Add(value);
        ReplaceConsecutiveDaysListener(listeners);
    }

    /// <summary>
    /// Expects the listener component to be present. When the last listener goes, the component
    /// is removed unless removeComponentWhenEmpty is false.
    /// </summary>
    public void RemoveConsecutiveDaysListener(IConsecutiveDaysListener value, bool removeComponentWhenEmpty = true)
    {
        // Throws through the getter when no listener list is attached.
        var listeners = consecutiveDaysListener.value;
        // Removes only the first equal entry; an absent listener leaves the list unchanged.
        listeners.Remove(value);
        // With [A, B]: removing A re-sets [B]. Removing B then empties the list and drops the
        // component, unless the flag argument is false.
        if (removeComponentWhenEmpty && listeners.Count == 0)
        {
            RemoveConsecutiveDaysListener();
        }
        else
        {
            ReplaceConsecutiveDaysListener(listeners);
        }
    }

    /// <summary>
    /// Stores a Dictionary keyed by ScriptableObject with int values, held by reference. Adding
    /// keys or changing counts in that dictionary changes this component in place and raises no
    /// event.
    /// </summary>
    public Zalvevex.Board.CountSpawnConditionComponent countSpawnCondition { get { return (Zalvevex.Board.CountSpawnConditionComponent)GetComponent(MetaComponentsLookup.CountSpawnCondition); } }
    public bool hasCountSpawnCondition { get { return HasComponent(MetaComponentsLookup.CountSpawnCondition); } }

    /// <summary>
    /// Throws if a count condition is already attached. The dictionary passed in becomes the stored
    /// one, so later edits the caller makes to it are seen here.
    /// </summary>
    public void AddCountSpawnCondition(System.Collections.Generic.Dictionary<UnityEngine.ScriptableObject, int> newValues)
    {
        var index = MetaComponentsLookup.CountSpawnCondition;
        var component = (Zalvevex.Board.CountSpawnConditionComponent)CreateComponent(index, typeof(Zalvevex.Board.CountSpawnConditionComponent));
        component.values = newValues;
        AddComponent(index, component);
    }

    /// <summary>
    /// Passing the same dictionary that is already stored re-sets it and raises a replace event.
    /// That is the way to announce edits made in place to its entries.
    /// </summary>
    public void ReplaceCountSpawnCondition(System.Collections.Generic.Dictionary<UnityEngine.ScriptableObject, int> newValues)
    {
        var index = MetaComponentsLookup.CountSpawnCondition;
        var component = (Zalvevex.Board.CountSpawnConditionComponent)CreateComponent(index, typeof(Zalvevex.Board.CountSpawnConditionComponent));
        component.values = newValues;
        ReplaceComponent(index, component);
    }

    public void RemoveCountSpawnCondition()
    {
        RemoveComponent(MetaComponentsLookup.CountSpawnCondition);
    }

    /// <summary>
    /// Int distance score for the current run. It is kept apart from currentKillScore and
    /// bestScore, and this type never combines them.
    /// </summary>
    public Zalvevex.CurrentDistanceScoreComponent currentDistanceScore { get { return (Zalvevex.CurrentDistanceScoreComponent)GetComponent(MetaComponentsLookup.CurrentDistanceScore); } }
    public bool hasCurrentDistanceScore { get { return HasComponent(MetaComponentsLookup.CurrentDistanceScore); } }

    public void AddCurrentDistanceScore(int newValue)
    {
        var index = MetaComponentsLookup.CurrentDistanceScore;
        var component = (Zalvevex.CurrentDistanceScoreComponent)CreateComponent(index, typeof(Zalvevex.CurrentDistanceScoreComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Example: from 240 with 10 more units, ReplaceCurrentDistanceScore(currentDistanceScore.value
    /// + 10) stores 250. The getter throws if no score was added first.
    /// </summary>
    public void ReplaceCurrentDistanceScore(int newValue)
    {
        var index = MetaComponentsLookup.CurrentDistanceScore;
        var component = (Zalvevex.CurrentDistanceScoreComponent)CreateComponent(index, typeof(Zalvevex.CurrentDistanceScoreComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveCurrentDistanceScore()
    {
        RemoveComponent(MetaComponentsLookup.CurrentDistanceScore);
    }

    /// <summary>
    /// Int kill score for the current run, in its own slot beside the distance score.
    /// </summary>
    public Zalvevex.CurrentKillScoreComponent currentKillScore { get { return (Zalvevex.CurrentKillScoreComponent)GetComponent(MetaComponentsLookup.CurrentKillScore); } }
    public bool hasCurrentKillScore { get { return HasComponent(MetaComponentsLookup.CurrentKillScore); } }

    public void AddCurrentKillScore(int newValue)
    {
        var index = MetaComponentsLookup.CurrentKillScore;
        var component = (Zalvevex.CurrentKillScoreComponent)CreateComponent(index, typeof(Zalvevex.CurrentKillScoreComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replace works even before any AddCurrentKillScore. A reset can therefore be written as
    /// ReplaceCurrentKillScore(0) on a fresh or an existing entity alike.
    /// </summary>
    public void ReplaceCurrentKillScore(int newValue)
    {
        var index = MetaComponentsLookup.CurrentKillScore;
        var component = (Zalvevex.CurrentKillScoreComponent)CreateComponent(index, typeof(Zalvevex.CurrentKillScoreComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveCurrentKillScore()
    {
        RemoveComponent(MetaComponentsLookup.CurrentKillScore);
    }

    /// <summary>
    /// Holds a Zalvevex.CurrentLevelConfig under the field forCurrentLevel rather than value, so
    /// reads go through currentLevelConfig.forCurrentLevel.
    /// </summary>
    public Zalvevex.CurrentLevelConfigComponent currentLevelConfig { get { return (Zalvevex.CurrentLevelConfigComponent)GetComponent(MetaComponentsLookup.CurrentLevelConfig); } }
    public bool hasCurrentLevelConfig { get { return HasComponent(MetaComponentsLookup.CurrentLevelConfig); } }

    /// <summary>
    /// Throws if a level config is already attached. ReplaceCurrentLevelConfig covers the case
    /// where one may already be present.
    /// </summary>
    public void AddCurrentLevelConfig(Zalvevex.CurrentLevelConfig newForCurrentLevel)
    {
        var index = MetaComponentsLookup.CurrentLevelConfig;
        var component = (Zalvevex.CurrentLevelConfigComponent)CreateComponent(index, typeof(Zalvevex.CurrentLevelConfigComponent));
        component.forCurrentLevel = newForCurrentLevel;
        AddComponent(index, component);
    }

    public void ReplaceCurrentLevelConfig(Zalvevex.CurrentLevelConfig newForCurrentLevel)
    {
        var index = MetaComponentsLookup.CurrentLevelConfig;
        var component = (Zalvevex.CurrentLevelConfigComponent)CreateComponent(index, typeof(Zalvevex.CurrentLevelConfigComponent));
        component.forCurrentLevel = newForCurrentLevel;
        ReplaceComponent(index, component);
    }

    public void RemoveCurrentLevelConfig()
    {
        RemoveComponent(MetaComponentsLookup.CurrentLevelConfig);
    }

    /// <summary>
    /// Shared fallback instance for the Destroy flag, used only when the pool for that slot is
    /// empty.
    /// </summary>
    private static readonly Zalvevex.DestroyComponent destroyComponent = new Zalvevex.DestroyComponent();

    /// <summary>
    /// Raising this flag only attaches a Destroy component. The entity is not destroyed inside this
    /// property, and nothing in this type acts on the flag.
    /// </summary>
    public bool flagDestroy
    {
        get { return HasComponent(MetaComponentsLookup.Destroy); }
        set
        {
            // Same no-op guard as the other flags. Assigning true to an entity already marked
            // keeps the original component and raises no second add event.
            if (value != flagDestroy)
            {
                var index = MetaComponentsLookup.Destroy;
                if (value)
                {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : destroyComponent;

                    AddComponent(index, component);
                }
                else
                {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Holds two floats, value and delta, that the methods below always write together.
    /// </summary>
    public Zalvevex.Round.DistanceComponent distance { get { return (Zalvevex.Round.DistanceComponent)GetComponent(MetaComponentsLookup.Distance); } }
    public bool hasDistance { get { return HasComponent(MetaComponentsLookup.Distance); } }

    /// <summary>
    /// Both floats are set before attaching, so a pooled instance cannot carry an old delta into
    /// the new component.
    /// </summary>
    public void AddDistance(float newValue, float newDelta)
    {
        var index = MetaComponentsLookup.Distance;
        var component = (Zalvevex.Round.DistanceComponent)CreateComponent(index, typeof(Zalvevex.Round.DistanceComponent));
        component.value = newValue;
        component.delta = newDelta;
        AddComponent(index, component);
    }

    /// <summary>
    /// The pair is not derived here; the caller computes both. Example: with value 100 and a step
    /// of 2.5, ReplaceDistance(102.5f, 2.5f) keeps the two numbers consistent.
    /// </summary>
    public void ReplaceDistance(float newValue, float newDelta)
    {
        var index = MetaComponentsLookup.Distance;
        var component = (Zalvevex.Round.DistanceComponent)CreateComponent(index, typeof(Zalvevex.Round.DistanceComponent));
        component.value = newValue;
        component.delta = newDelta;
        ReplaceComponent(index, component);
    }

    public void RemoveDistance()
    {
        RemoveComponent(MetaComponentsLookup.Distance);
    }

    /// <summary>
    /// Dictionary from ScriptableObject to int, the same shape as countSpawnCondition but in its
    /// own slot, so the two can hold different numbers for the same key.
    /// </summary>
    public Zalvevex.Board.DistanceIntervalSpawnConditionComponent distanceIntervalSpawnCondition { get { return (Zalvevex.Board.DistanceIntervalSpawnConditionComponent)GetComponent(MetaComponentsLookup.DistanceIntervalSpawnCondition); } }
    public bool hasDistanceIntervalSpawnCondition { get { return HasComponent(MetaComponentsLookup.DistanceIntervalSpawnCondition); } }

    /// <summary>
    /// Stores the dictionary by reference and throws if the slot is already filled.
    /// </summary>
    public void AddDistanceIntervalSpawnCondition(System.Collections.Generic.Dictionary<UnityEngine.ScriptableObject, int> newValues)
    {
        var index = MetaComponentsLookup.DistanceIntervalSpawnCondition;
        var component = (Zalvevex.Board.DistanceIntervalSpawnConditionComponent)CreateComponent(index, typeof(Zalvevex.Board.DistanceIntervalSpawnConditionComponent));
        component.values = newValues;
        AddComponent(index, component);
    }

    public void ReplaceDistanceIntervalSpawnCondition(System.Collections.Generic.Dictionary<UnityEngine.ScriptableObject, int> newValues)
    {
        var index = MetaComponentsLookup.DistanceIntervalSpawnCondition;
        var component = (Zalvevex.Board.DistanceIntervalSpawnConditionComponent)CreateComponent(index, typeof(Zalvevex.Board.DistanceIntervalSpawnConditionComponent));
        component.values = newValues;
        ReplaceComponent(index, component);
    }

    public void RemoveDistanceIntervalSpawnCondition()
    {
        RemoveComponent(MetaComponentsLookup.DistanceIntervalSpawnCondition);
    }

    /// <summary>
    /// One listener in the field instance, unlike the list-based listeners. Replacing it drops the
    /// previous listener from the slot.
    /// </summary>
    public Zalvevex.Round.DistanceListenerComponent distanceListener { get { return (Zalvevex.Round.DistanceListenerComponent)GetComponent(MetaComponentsLookup.DistanceListener); } }
    public bool hasDistanceListener { get { return HasComponent(MetaComponentsLookup.DistanceListener); } }

    /// <summary>
    /// Throws in Entitas when a distance listener is already attached, so a second subscriber
    /// cannot be added this way.
    /// </summary>
    public void AddDistanceListener(Zalvevex.Round.IDistanceListener newInstance)
    {
        var index = MetaComponentsLookup.DistanceListener;
        var component = (Zalvevex.Round.DistanceListenerComponent)CreateComponent(index, typeof(Zalvevex.Round.DistanceListenerComponent));
        component.instance = newInstance;
        AddComponent(index, component);
    }

    public void ReplaceDistanceListener(Zalvevex.Round.IDistanceListener newInstance)
    {
        var index = MetaComponentsLookup.DistanceListener;
        var component = (Zalvevex.Round.DistanceListenerComponent)CreateComponent(index, typeof(Zalvevex.Round.DistanceListenerComponent));
        component.instance = newInstance;
        ReplaceComponent(index, component);
    }

    public void RemoveDistanceListener()
    {
        RemoveComponent(MetaComponentsLookup.DistanceListener);
    }

    /// <summary>
    /// Pairs a bool isQuest with an int value; both are written on every add and replace.
    /// </summary>
    public Zalvevex.Ads.DoubleAdSCRewardComponent doubleAdSCReward { get { return (Zalvevex.Ads.DoubleAdSCRewardComponent)GetComponent(MetaComponentsLookup.DoubleAdSCReward); } }
    public bool hasDoubleAdSCReward { get { return HasComponent(MetaComponentsLookup.DoubleAdSCReward); } }

    public void AddDoubleAdSCReward(bool newIsQuest, int newValue)
    {
        var index = MetaComponentsLookup.DoubleAdSCReward;
        var component = (Zalvevex.Ads.DoubleAdSCRewardComponent)CreateComponent(index, typeof(Zalvevex.Ads.DoubleAdSCRewardComponent));
        component.isQuest = newIsQuest;
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Changing only the amount means passing the flag back in:
    /// ReplaceDoubleAdSCReward(doubleAdSCReward.isQuest, 50). Passing a literal false there would
    /// lose an earlier true.
    /// </summary>
    public void ReplaceDoubleAdSCReward(bool newIsQuest, int newValue)
    {
        var index = MetaComponentsLookup.DoubleAdSCReward;
        var component = (Zalvevex.Ads.DoubleAdSCRewardComponent)CreateComponent(index, typeof(Zalvevex.Ads.DoubleAdSCRewardComponent));
        component.isQuest = newIsQuest;
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveDoubleAdSCReward()
    {
        RemoveComponent(MetaComponentsLookup.DoubleAdSCReward);
    }

    /// <summary>
    /// Int count held in the ExtraLifeCount slot; nothing here clamps it.
    /// </summary>
    public Zalvevex.Effect.Pickup.ExtraLifeCountComponent extraLifeCount { get { return (Zalvevex.Effect.Pickup.ExtraLifeCountComponent)GetComponent(MetaComponentsLookup.ExtraLifeCount); } }
    public bool hasExtraLifeCount { get { return HasComponent(MetaComponentsLookup.ExtraLifeCount); } }

    public void AddExtraLifeCount(int newValue)
    {
        var index = MetaComponentsLookup.ExtraLifeCount;
        var component = (Zalvevex.Effect.Pickup.ExtraLifeCountComponent)CreateComponent(index, typeof(Zalvevex.Effect.Pickup.ExtraLifeCountComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Example: using one life from 2 is ReplaceExtraLifeCount(extraLifeCount.value - 1), which
    /// gives 1. A further call at 0 stores -1, since no check prevents it.
    /// </summary>
    public void ReplaceExtraLifeCount(int newValue)
    {
        var index = MetaComponentsLookup.ExtraLifeCount;
        var component = (Zalvevex.Effect.Pickup.ExtraLifeCountComponent)CreateComponent(index, typeof(Zalvevex.Effect.Pickup.ExtraLifeCountComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveExtraLifeCount()
    {
        RemoveComponent(MetaComponentsLookup.ExtraLifeCount);
    }

    /// <summary>
    /// Shared fallback instance for the FirstBannerShawn flag when its pool is empty.
    /// </summary>
    private static readonly Zalvevex.FirstBannerShawnComponent firstBannerShawnComponent = new Zalvevex.FirstBannerShawnComponent();

    /// <summary>
    /// Presence-only flag: true attaches the component and false removes it. The guard below makes
    /// repeat assignments do nothing.
    /// </summary>
    public bool isFirstBannerShawn
    {
        get { return HasComponent(MetaComponentsLookup.FirstBannerShawn); }
        set
        {
            if (value != isFirstBannerShawn)
            {
                var index = MetaComponentsLookup.FirstBannerShawn;
                if (value)
                {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : firstBannerShawnComponent;

                    AddComponent(index, component);
                }
                else
                {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Shared fallback instance for the FirstSession flag when its pool is empty.
    /// </summary>
    private static readonly Zalvevex.FirstSessionComponent firstSessionComponent = new Zalvevex.FirstSessionComponent();

    /// <summary>
    /// Setting false on an entity that never had the flag is a no-op rather than an error, because
    /// of the comparison guard.
    /// </summary>
    public bool isFirstSession
    {
        get { return HasComponent(MetaComponentsLookup.FirstSession); }
        set
        {
            if (value != isFirstSession)
            {
                var index = MetaComponentsLookup.FirstSession;
                if (value)
                {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : firstSessionComponent;

                    AddComponent(index, component);
                }
                else
                {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Holds two GameState values, previous and current, always written as a pair.
    /// </summary>
    public Zalvevex.GameStateComponent gameState { get { return (Zalvevex.GameStateComponent)GetComponent(MetaComponentsLookup.GameState); } }
    public bool hasGameState { get { return HasComponent(MetaComponentsLookup.GameState); } }

    public void AddGameState(Zalvevex.GameState newPrevious, Zalvevex.GameState newCurrent)
    {
        var index = MetaComponentsLookup.GameState;
        var component = (Zalvevex.GameStateComponent)CreateComponent(index, typeof(Zalvevex.GameStateComponent));
        component.previous = newPrevious;
        component.current = newCurrent;
        AddComponent(index, component);
    }

    /// <summary>
    /// Nothing here shifts current into previous; a transition is written as
    /// ReplaceGameState(gameState.current, next). With current A and next B, the component ends as
    /// previous A, current B. Reading gameState.current requires the slot to be filled.
    /// </summary>
    public void ReplaceGameState(Zalvevex.GameState newPrevious, Zalvevex.GameState newCurrent)
    {
        var index = MetaComponentsLookup.GameState;
        var component = (Zalvevex.GameStateComponent)CreateComponent(index, typeof(Zalvevex.GameStateComponent));
        component.previous = newPrevious;
        component.current = newCurrent;
        ReplaceComponent(index, component);
    }

    public void RemoveGameState()
    {
        RemoveComponent(MetaComponentsLookup.GameState);
    }

    /// <summary>
    /// One IGameStateListener in the field listener. A second listener replaces the first rather
    /// than joining it.
    /// </summary>
    public Zalvevex.GameStateListenerComponent gameStateListener { get { return (Zalvevex.GameStateListenerComponent)GetComponent(MetaComponentsLookup.GameStateListener); } }
    public bool hasGameStateListener { get { return HasComponent(MetaComponentsLookup.GameStateListener); } }

    public void AddGameStateListener(Zalvevex.IGameStateListener newListener)
    {
        var index = MetaComponentsLookup.GameStateListener;
        var component = (Zalvevex.GameStateListenerComponent)CreateComponent(index, typeof(Zalvevex.GameStateListenerComponent));
        component.listener = newListener;
        AddComponent(index, component);
    }

    public void ReplaceGameStateListener(Zalvevex.IGameStateListener newListener)
    {
        var index = MetaComponentsLookup.GameStateListener;
        var component = (Zalvevex.GameStateListenerComponent)CreateComponent(index, typeof(Zalvevex.GameStateListenerComponent));
        component.listener = newListener;
        ReplaceComponent(index, component);
    }

    public void RemoveGameStateListener()
    {
        RemoveComponent(MetaComponentsLookup.GameStateListener);
    }

    /// <summary>
    /// Version stored as a string; no parsing or comparison happens in these members.
    /// </summary>
    public Zalvevex.GameVersion.GameVersionComponent gameVersion { get { return (Zalvevex.GameVersion.GameVersionComponent)GetComponent(MetaComponentsLookup.GameVersion); } }
    public bool hasGameVersion { get { return HasComponent(MetaComponentsLookup.GameVersion); } }

    /// <summary>
    /// Throws if a version string is already attached; newValue is stored exactly as given,
    /// including null.
    /// </summary>
    public void AddGameVersion(string newValue)
    {
        var index = MetaComponentsLookup.GameVersion;
        var component = (Zalvevex.GameVersion.GameVersionComponent)CreateComponent(index, typeof(Zalvevex.GameVersion.GameVersionComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceGameVersion(string newValue)
    {
        var index = MetaComponentsLookup.GameVersion;
        var component = (Zalvevex.GameVersion.GameVersionComponent)CreateComponent(index, typeof(Zalvevex.GameVersion.GameVersionComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveGameVersion()
    {
        RemoveComponent(MetaComponentsLookup.GameVersion);
    }

    /// <summary>
    /// List of NoSpawnZone entries held by reference. Adding zones to that list changes the
    /// component without an event.
    /// </summary>
    public Zalvevex.Board.GlobalZoneIntervalSpawnConditionComponent globalZoneIntervalSpawnCondition { get { return (Zalvevex.Board.GlobalZoneIntervalSpawnConditionComponent)GetComponent(MetaComponentsLookup.GlobalZoneIntervalSpawnCondition); } }
    public bool hasGlobalZoneIntervalSpawnCondition { get { return HasComponent(MetaComponentsLookup.GlobalZoneIntervalSpawnCondition); } }

    public void AddGlobalZoneIntervalSpawnCondition(System.Collections.Generic.List<Zalvevex.Board.NoSpawnZone> newValues)
    {
        var index = MetaComponentsLookup.GlobalZoneIntervalSpawnCondition;
        var component = (Zalvevex.Board.GlobalZoneIntervalSpawnConditionComponent)CreateComponent(index, typeof(Zalvevex.Board.GlobalZoneIntervalSpawnConditionComponent));
        component.values = newValues;
        AddComponent(index, component);
    }

    /// <summary>
    /// Passing the list object already stored announces edits made in place. Passing a new list
    /// also works and leaves the old list untouched.
    /// </summary>
    public void ReplaceGlobalZoneIntervalSpawnCondition(System.Collections.Generic.List<Zalvevex.Board.NoSpawnZone> newValues)
    {
        var index = MetaComponentsLookup.GlobalZoneIntervalSpawnCondition;
        var component = (Zalvevex.Board.GlobalZoneIntervalSpawnConditionComponent)CreateComponent(index, typeof(Zalvevex.Board.GlobalZoneIntervalSpawnConditionComponent));
        component.values = newValues;
        ReplaceComponent(index, component);
    }

    public void RemoveGlobalZoneIntervalSpawnCondition()
    {
        RemoveComponent(MetaComponentsLookup.GlobalZoneIntervalSpawnCondition);
    }

    /// <summary>
    /// A value component holding a bool, so there are three states: no component, a component
    /// holding false, and a component holding true. hasHasBeenShown tells only whether the
    /// component exists, not what it holds.
    /// </summary>
    public Zalvevex.InitialOffer.HasBeenShownComponent hasBeenShown { get { return (Zalvevex.InitialOffer.HasBeenShownComponent)GetComponent(MetaComponentsLookup.HasBeenShown); } }
    public bool hasHasBeenShown { get { return HasComponent(MetaComponentsLookup.HasBeenShown); } }

    public void AddHasBeenShown(bool newValue)
    {
        var index = MetaComponentsLookup.HasBeenShown;
        var component = (Zalvevex.InitialOffer.HasBeenShownComponent)CreateComponent(index, typeof(Zalvevex.InitialOffer.HasBeenShownComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceHasBeenShown(bool newValue)
    {
        var index = MetaComponentsLookup.HasBeenShown;
        var component = (Zalvevex.InitialOffer.HasBeenShownComponent)CreateComponent(index, typeof(Zalvevex.InitialOffer.HasBeenShownComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveHasBeenShown()
    {
        RemoveComponent(MetaComponentsLookup.HasBeenShown);
    }

    /// <summary>
    /// Same pattern: hasHasFreeRevive reports presence, hasFreeRevive.value is the answer, and
    /// hasFreeRevive itself returns the component, throwing when it is absent.
    /// </summary>
    public Zalvevex.Revive.HasFreeReviveComponent hasFreeRevive { get { return (Zalvevex.Revive.HasFreeReviveComponent)GetComponent(MetaComponentsLookup.HasFreeRevive); } }
    public bool hasHasFreeRevive { get { return HasComponent(MetaComponentsLookup.HasFreeRevive); } }

    public void AddHasFreeRevive(bool newValue)
    {
        var index = MetaComponentsLookup.HasFreeRevive;
        var component = (Zalvevex.Revive.HasFreeReviveComponent)CreateComponent(index, typeof(Zalvevex.Revive.HasFreeReviveComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceHasFreeRevive(bool newValue)
    {
        var index = MetaComponentsLookup.HasFreeRevive;
        var component = (Zalvevex.Revive.HasFreeReviveComponent)CreateComponent(index, typeof(Zalvevex.Revive.HasFreeReviveComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveHasFreeRevive()
    {
        RemoveComponent(MetaComponentsLookup.HasFreeRevive);
    }

    /// <summary>
    /// Bool held in a component. Reading hasRatedUs.value throws in Entitas if the slot is empty,
    /// so check hasHasRatedUs first.
    /// </summary>
    public Zalvevex.RateUs.HasRatedUsComponent hasRatedUs { get { return (Zalvevex.RateUs.HasRatedUsComponent)GetComponent(MetaComponentsLookup.HasRatedUs); } }
    public bool hasHasRatedUs { get { return HasComponent(MetaComponentsLookup.HasRatedUs); } }

    public void AddHasRatedUs(bool newValue)
    {
        var index = MetaComponentsLookup.HasRatedUs;
        var component = (Zalvevex.RateUs.HasRatedUsComponent)CreateComponent(index, typeof(Zalvevex.RateUs.HasRatedUsComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceHasRatedUs(bool newValue)
    {
        var index = MetaComponentsLookup.HasRatedUs;
        var component = (Zalvevex.RateUs.HasRatedUsComponent)CreateComponent(index, typeof(Zalvevex.RateUs.HasRatedUsComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveHasRatedUs()
    {
        RemoveComponent(MetaComponentsLookup.HasRatedUs);
    }

    /// <summary>
    /// Shared fallback instance for the InAppStoreReady flag when its pool is empty.
    /// </summary>
    private static readonly Zalvevex.InAppStoreReadyComponent inAppStoreReadyComponent = new Zalvevex.InAppStoreReadyComponent();

    /// <summary>
    /// Presence flag with no data, toggled through the same guarded add and remove as the other
    /// flags.
    /// </summary>
    public bool isInAppStoreReady
    {
        get { return HasComponent(MetaComponentsLookup.InAppStoreReady); }
        set
        {
            if (value != isInAppStoreReady)
            {
                var index = MetaComponentsLookup.InAppStoreReady;
                if (value)
                {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : inAppStoreReadyComponent;

                    AddComponent(index, component);
                }
                else
                {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Holds a System.DateTime. Because DateTime is a struct, the stored time is a copy, and later
    /// changes to the caller's variable do not reach it.
    /// </summary>
    public Zalvevex.InitialOffer.InitialOfferExpirationTimeComponent initialOfferExpirationTime { get { return (Zalvevex.InitialOffer.InitialOfferExpirationTimeComponent)GetComponent(MetaComponentsLookup.InitialOfferExpirationTime); } }
    public bool hasInitialOfferExpirationTime { get { return HasComponent(MetaComponentsLookup.InitialOfferExpirationTime); } }

    /// <summary>
    /// Throws if an expiration time is already set. No check compares newValue with the current
    /// time.
    /// </summary>
    public void AddInitialOfferExpirationTime(System.DateTime newValue)
    {
        var index = MetaComponentsLookup.InitialOfferExpirationTime;
        var component = (Zalvevex.InitialOffer.InitialOfferExpirationTimeComponent)CreateComponent(index, typeof(Zalvevex.InitialOffer.InitialOfferExpirationTimeComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceInitialOfferExpirationTime(System.DateTime newValue)
    {
        var index = MetaComponentsLookup.InitialOfferExpirationTime;
        var component = (Zalvevex.InitialOffer.InitialOfferExpirationTimeComponent)CreateComponent(index, typeof(Zalvevex.InitialOffer.InitialOfferExpirationTimeComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveInitialOfferExpirationTime()
    {
        RemoveComponent(MetaComponentsLookup.InitialOfferExpirationTime);
    }

    /// <summary>
    /// Int count for InvincibilityCount; like extraLifeCount, it is not clamped.
    /// </summary>
    public Zalvevex.Effect.Pickup.InvincibilityCountComponent invincibilityCount { get { return (Zalvevex.Effect.Pickup.InvincibilityCountComponent)GetComponent(MetaComponentsLookup.InvincibilityCount); } }
    public bool hasInvincibilityCount { get { return HasComponent(MetaComponentsLookup.InvincibilityCount); } }

    public void AddInvincibilityCount(int newValue)
    {
        var index = MetaComponentsLookup.InvincibilityCount;
        var component = (Zalvevex.Effect.Pickup.InvincibilityCountComponent)CreateComponent(index, typeof(Zalvevex.Effect.Pickup.InvincibilityCountComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceInvincibilityCount(int newValue)
    {
        var index = MetaComponentsLookup.InvincibilityCount;
        var component = (Zalvevex.Effect.Pickup.InvincibilityCountComponent)CreateComponent(index, typeof(Zalvevex.Effect.Pickup.InvincibilityCountComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveInvincibilityCount()
    {
        RemoveComponent(MetaComponentsLookup.InvincibilityCount);
    }

    /// <summary>
    /// Despite the is prefix, this returns a component, not a bool. The answer is
    /// isGameVersionSupported.value, and hasIsGameVersionSupported only reports that some answer is
    /// stored.
    /// </summary>
    public Zalvevex.GameVersion.IsGameVersionSupportedComponent isGameVersionSupported { get { return (Zalvevex.GameVersion.IsGameVersionSupportedComponent)GetComponent(MetaComponentsLookup.IsGameVersionSupported); } }
    public bool hasIsGameVersionSupported { get { return HasComponent(MetaComponentsLookup.IsGameVersionSupported); } }

    public void AddIsGameVersionSupported(bool newValue)
    {
        var index = MetaComponentsLookup.IsGameVersionSupported;
        var component = (Zalvevex.GameVersion.IsGameVersionSupportedComponent)CreateComponent(index, typeof(Zalvevex.GameVersion.IsGameVersionSupportedComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceIsGameVersionSupported(bool newValue)
    {
        var index = MetaComponentsLookup.IsGameVersionSupported;
        var component = (Zalvevex.GameVersion.IsGameVersionSupportedComponent)CreateComponent(index, typeof(Zalvevex.GameVersion.IsGameVersionSupportedComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveIsGameVersionSupported()
    {
        RemoveComponent(MetaComponentsLookup.IsGameVersionSupported);
    }

    /// <summary>
    /// Same shape: isNewestVersion.value is the bool, and this getter throws when no answer has
    /// been stored.
    /// </summary>
    public Zalvevex.GameVersion.IsNewestVersionComponent isNewestVersion { get { return (Zalvevex.GameVersion.IsNewestVersionComponent)GetComponent(MetaComponentsLookup.IsNewestVersion); } }
    public bool hasIsNewestVersion { get { return HasComponent(MetaComponentsLookup.IsNewestVersion); } }

    public void AddIsNewestVersion(bool newValue)
    {
        var index = MetaComponentsLookup.IsNewestVersion;
        var component = (Zalvevex.GameVersion.IsNewestVersionComponent)CreateComponent(index, typeof(Zalvevex.GameVersion.IsNewestVersionComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceIsNewestVersion(bool newValue)
    {
        var index = MetaComponentsLookup.IsNewestVersion;
        var component = (Zalvevex.GameVersion.IsNewestVersionComponent)CreateComponent(index, typeof(Zalvevex.GameVersion.IsNewestVersionComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveIsNewestVersion()
    {
        RemoveComponent(MetaComponentsLookup.IsNewestVersion);
    }

    /// <summary>
    /// Carries two ints, value and frenzyLevel, that are written together.
    /// </summary>
    public Zalvevex.KillScoreChangeComponent killScoreChange { get { return (Zalvevex.KillScoreChangeComponent)GetComponent(MetaComponentsLookup.KillScoreChange); } }
    public bool hasKillScoreChange { get { return HasComponent(MetaComponentsLookup.KillScoreChange); } }

    /// <summary>
    /// Throws if a kill score change is already attached. A second change before removal must go
    /// through ReplaceKillScoreChange.
    /// </summary>
    public void AddKillScoreChange(int newValue, int newFrenzyLevel)
    {
        var index = MetaComponentsLookup.KillScoreChange;
        var component = (Zalvevex.KillScoreChangeComponent)CreateComponent(index, typeof(Zalvevex.KillScoreChangeComponent));
        component.value = newValue;
        component.frenzyLevel = newFrenzyLevel;
        AddComponent(index, component);
    }

    public void ReplaceKillScoreChange(int newValue, int newFrenzyLevel)
    {
        var index = MetaComponentsLookup.KillScoreChange;
        var component = (Zalvevex.KillScoreChangeComponent)CreateComponent(index, typeof(Zalvevex.KillScoreChangeComponent));
        component.value = newValue;
        component.frenzyLevel = newFrenzyLevel;
        ReplaceComponent(index, component);
    }

    public void RemoveKillScoreChange()
    {
        RemoveComponent(MetaComponentsLookup.KillScoreChange);
    }

    /// <summary>
    /// Single listener slot for kill score changes; a replace swaps the one listener.
    /// </summary>
    public Zalvevex.KillScoreChangeListenerComponent killScoreChangeListener { get { return (Zalvevex.KillScoreChangeListenerComponent)GetComponent(MetaComponentsLookup.KillScoreChangeListener); } }
    public bool hasKillScoreChangeListener { get { return HasComponent(MetaComponentsLookup.KillScoreChangeListener); } }

    public void AddKillScoreChangeListener(Zalvevex.IKillScoreChangeListener newListener)
    {
        var index = MetaComponentsLookup.KillScoreChangeListener;
        var component = (Zalvevex.KillScoreChangeListenerComponent)CreateComponent(index, typeof(Zalvevex.KillScoreChangeListenerComponent));
        component.listener = newListener;
        AddComponent(index, component);
    }

    public void ReplaceKillScoreChangeListener(Zalvevex.IKillScoreChangeListener newListener)
    {
        var index = MetaComponentsLookup.KillScoreChangeListener;
        var component = (Zalvevex.KillScoreChangeListenerComponent)CreateComponent(index, typeof(Zalvevex.KillScoreChangeListenerComponent));
        component.listener = newListener;
        ReplaceComponent(index, component);
    }

    public void RemoveKillScoreChangeListener()
    {
        RemoveComponent(MetaComponentsLookup.KillScoreChangeListener);
    }

    /// <summary>
    /// Stores a DateTime by value. No comparison with the current date happens here.
    /// </summary>
    public Zalvevex.RateUs.LastRateUsShownDateComponent lastRateUsShownDate { get { return (Zalvevex.RateUs.LastRateUsShownDateComponent)GetComponent(MetaComponentsLookup.LastRateUsShownDate); } }
    public bool hasLastRateUsShownDate { get { return HasComponent(MetaComponentsLookup.LastRateUsShownDate); } }

    public void AddLastRateUsShownDate(System.DateTime newValue)
    {
        var index = MetaComponentsLookup.LastRateUsShownDate;
        var component = (Zalvevex.RateUs.LastRateUsShownDateComponent)CreateComponent(index, typeof(Zalvevex.RateUs.LastRateUsShownDateComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceLastRateUsShownDate(System.DateTime newValue)
    {
        var index = MetaComponentsLookup.LastRateUsShownDate;
        var component = (Zalvevex.RateUs.LastRateUsShownDateComponent)CreateComponent(index, typeof(Zalvevex.RateUs.LastRateUsShownDateComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveLastRateUsShownDate()
    {
        RemoveComponent(MetaComponentsLookup.LastRateUsShownDate);
    }

    /// <summary>
    /// Int level number. No range is enforced, so zero or negative values are stored as given.
    /// </summary>
    public Zalvevex.LevelComponent level { get { return (Zalvevex.LevelComponent)GetComponent(MetaComponentsLookup.Level); } }
    public bool hasLevel { get { return HasComponent(MetaComponentsLookup.Level); } }

    public void AddLevel(int newValue)
    {
        var index = MetaComponentsLookup.Level;
        var component = (Zalvevex.LevelComponent)CreateComponent(index, typeof(Zalvevex.LevelComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Example: leveling up from 3 is ReplaceLevel(level.value + 1), which stores 4. The getter
    /// throws when no level was added first.
    /// </summary>
    public void ReplaceLevel(int newValue)
    {
        var index = MetaComponentsLookup.Level;
        var component = (Zalvevex.LevelComponent)CreateComponent(index, typeof(Zalvevex.LevelComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveLevel()
    {
        RemoveComponent(MetaComponentsLookup.Level);
    }

    /// <summary>
    /// One ILevelChangedListener. Adding a second one throws, and replacing drops the first.
    /// </summary>
    public Zalvevex.LevelChangedListenerComponent levelChangedListener { get { return (Zalvevex.LevelChangedListenerComponent)GetComponent(MetaComponentsLookup.LevelChangedListener); } }
    public bool hasLevelChangedListener { get { return HasComponent(MetaComponentsLookup.LevelChangedListener); } }

    public void AddLevelChangedListener(Zalvevex.ILevelChangedListener newListener)
    {
        var index = MetaComponentsLookup.LevelChangedListener;
        var component = (Zalvevex.LevelChangedListenerComponent)CreateComponent(index, typeof(Zalvevex.LevelChangedListenerComponent));
        component.listener = newListener;
        AddComponent(index, component);
    }

    public void ReplaceLevelChangedListener(Zalvevex.ILevelChangedListener newListener)
    {
        var index = MetaComponentsLookup.LevelChangedListener;
        var component = (Zalvevex.LevelChangedListenerComponent)CreateComponent(index, typeof(Zalvevex.LevelChangedListenerComponent));
        component.listener = newListener;
        ReplaceComponent(index, component);
    }

    public void RemoveLevelChangedListener()
    {
        RemoveComponent(MetaComponentsLookup.LevelChangedListener);
    }

    /// <summary>
    /// Newest version as a string, kept apart from gameVersion and previousVersion; no comparison
    /// between them happens here.
    /// </summary>
    public Zalvevex.GameVersion.NewestVersionComponent newestVersion { get { return (Zalvevex.GameVersion.NewestVersionComponent)GetComponent(MetaComponentsLookup.NewestVersion); } }
    public bool hasNewestVersion { get { return HasComponent(MetaComponentsLookup.NewestVersion); } }

    public void AddNewestVersion(string newValue)
    {
        var index = MetaComponentsLookup.NewestVersion;
        var component = (Zalvevex.GameVersion.NewestVersionComponent)CreateComponent(index, typeof(Zalvevex.GameVersion.NewestVersionComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceNewestVersion(string newValue)
    {
        var index = MetaComponentsLookup.NewestVersion;
        var component = (Zalvevex.GameVersion.NewestVersionComponent)CreateComponent(index, typeof(Zalvevex.GameVersion.NewestVersionComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveNewestVersion()
    {
        RemoveComponent(MetaComponentsLookup.NewestVersion);
    }

    /// <summary>
    /// DateTime stored by value for NewestVersionForceDate; it is not checked against any other
    /// date here.
    /// </summary>
    public Zalvevex.GameVersion.NewestVersionForceDateComponent newestVersionForceDate { get { return (Zalvevex.GameVersion.NewestVersionForceDateComponent)GetComponent(MetaComponentsLookup.NewestVersionForceDate); } }
    public bool hasNewestVersionForceDate { get { return HasComponent(MetaComponentsLookup.NewestVersionForceDate); } }

    public void AddNewestVersionForceDate(System.DateTime newValue)
    {
        var index = MetaComponentsLookup.NewestVersionForceDate;
        var component = (Zalvevex.GameVersion.NewestVersionForceDateComponent)CreateComponent(index, typeof(Zalvevex.GameVersion.NewestVersionForceDateComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceNewestVersionForceDate(System.DateTime newValue)
    {
        var index = MetaComponentsLookup.NewestVersionForceDate;
        var component = (Zalvevex.GameVersion.NewestVersionForceDateComponent)CreateComponent(index, typeof(Zalvevex.GameVersion.NewestVersionForceDateComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveNewestVersionForceDate()
    {
        RemoveComponent(MetaComponentsLookup.NewestVersionForceDate);
    }

    /// <summary>
    /// Shared fallback instance for the NotificationRegister flag when its pool is empty.
    /// </summary>
    private static readonly Zalvevex.NotificationRegisterComponent notificationRegisterComponent = new Zalvevex.NotificationRegisterComponent();

    /// <summary>
    /// Assigning true attaches the component once. Assigning true again does nothing, so it cannot
    /// raise a second add event.
    /// </summary>
    public bool isNotificationRegister
    {
        get { return HasComponent(MetaComponentsLookup.NotificationRegister); }
        set
        {
            if (value != isNotificationRegister)
            {
                var index = MetaComponentsLookup.NotificationRegister;
                if (value)
                {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : notificationRegisterComponent;

                    AddComponent(index, component);
                }
                else
                {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// One bool, notificationsEnabled. Absence and false are different states, told apart with
    /// hasNotificationState.
    /// </summary>
    public Zalvevex.NotificationStateComponent notificationState { get { return (Zalvevex.NotificationStateComponent)GetComponent(MetaComponentsLookup.NotificationState); } }
    public bool hasNotificationState { get { return HasComponent(MetaComponentsLookup.NotificationState); } }

    public void AddNotificationState(bool newNotificationsEnabled)
    {
        var index = MetaComponentsLookup.NotificationState;
        var component = (Zalvevex.NotificationStateComponent)CreateComponent(index, typeof(Zalvevex.NotificationStateComponent));
        component.notificationsEnabled = newNotificationsEnabled;
        AddComponent(index, component);
    }

    public void ReplaceNotificationState(bool newNotificationsEnabled)
    {
        var index = MetaComponentsLookup.NotificationState;
        var component = (Zalvevex.NotificationStateComponent)CreateComponent(index, typeof(Zalvevex.NotificationStateComponent));
        component.notificationsEnabled = newNotificationsEnabled;
        ReplaceComponent(index, component);
    }

    public void RemoveNotificationState()
    {
        RemoveComponent(MetaComponentsLookup.NotificationState);
    }

    /// <summary>
    /// Single INotificationStateListener slot; a replace drops the previous listener.
    /// </summary>
    public Zalvevex.NotificationStateListenerComponent notificationStateListener { get { return (Zalvevex.NotificationStateListenerComponent)GetComponent(MetaComponentsLookup.NotificationStateListener); } }
    public bool hasNotificationStateListener { get { return HasComponent(MetaComponentsLookup.NotificationStateListener); } }

    public void AddNotificationStateListener(Zalvevex.INotificationStateListener newListener)
    {
        var index = MetaComponentsLookup.NotificationStateListener;
        var component = (Zalvevex.NotificationStateListenerComponent)CreateComponent(index, typeof(Zalvevex.NotificationStateListenerComponent));
        component.listener = newListener;
        AddComponent(index, component);
    }

    public void ReplaceNotificationStateListener(Zalvevex.INotificationStateListener newListener)
    {
        var index = MetaComponentsLookup.NotificationStateListener;
        var component = (Zalvevex.NotificationStateListenerComponent)CreateComponent(index, typeof(Zalvevex.NotificationStateListenerComponent));
        component.listener = newListener;
        ReplaceComponent(index, component);
    }

    public void RemoveNotificationStateListener()
    {
        RemoveComponent(MetaComponentsLookup.NotificationStateListener);
    }

    /// <summary>
    /// Shared fallback instance for the NotSeen flag when its pool is empty.
    /// </summary>
    private static readonly Zalvevex.Inventory.Skins.NotSeenComponent notSeenComponent = new Zalvevex.Inventory.Skins.NotSeenComponent();

    /// <summary>
    /// This flag and the NotSeenListener and NotSeenRemovedListener lists below are three separate
    /// slots. Toggling the flag does not touch either list.
    /// </summary>
    public bool isNotSeen
    {
        get { return HasComponent(MetaComponentsLookup.NotSeen); }
        set
        {
            if (value != isNotSeen)
            {
                var index = MetaComponentsLookup.NotSeen;
                if (value)
                {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : notSeenComponent;

                    AddComponent(index, component);
                }
                else
                {
                    RemoveComponent(index);
                }
            }
        }
    }

    public NotSeenListenerComponent notSeenListener { get { return (NotSeenListenerComponent)GetComponent(MetaComponentsLookup.NotSeenListener); } }
    public bool hasNotSeenListener { get { return HasComponent(MetaComponentsLookup.NotSeenListener); } }

    /// <summary>
    /// Stores the caller's list by reference and throws if a list is already attached.
    /// </summary>
    public void AddNotSeenListener(System.Collections.Generic.List<INotSeenListener> newValue)
    {
        var index = MetaComponentsLookup.NotSeenListener;
        var component = (NotSeenListenerComponent)CreateComponent(index, typeof(NotSeenListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceNotSeenListener(System.Collections.Generic.List<INotSeenListener> newValue)
    {
        var index = MetaComponentsLookup.NotSeenListener;
        var component = (NotSeenListenerComponent)CreateComponent(index, typeof(NotSeenListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveNotSeenListener()
    {
        RemoveComponent(MetaComponentsLookup.NotSeenListener);
    }

    /// <summary>
    /// Adds one listener to the list, starting a new list when there is none. The list is re-set
    /// through ReplaceNotSeenListener, so the change event fires even though the same list is kept.
    /// </summary>
    public void AddNotSeenListener(INotSeenListener value)
    {
        // The first registration creates the list; later ones extend the same list object.
        var listeners = hasNotSeenListener
            ? notSeenListener.value
            : new System.Collections.Generic.List<INotSeenListener>();
        // Duplicates are kept, so registering one listener twice leaves two entries.
        listeners.Add(value);
        ReplaceNotSeenListener(listeners);
    }

    /// <summary>
    /// Expects the listener component to be present. When the last listener goes, the component
    /// is removed unless removeComponentWhenEmpty is false.
    /// </summary>
    public void RemoveNotSeenListener(INotSeenListener value, bool removeComponentWhenEmpty = true)
    {
        // Throws through the getter when no list is attached.
        var listeners = notSeenListener.value;
        listeners.Remove(value);
        // Example: [A] minus A empties the list and removes the component. Removing a listener
        // that was never added leaves [A] and still re-sets it.
        if (removeComponentWhenEmpty && listeners.Count == 0)
        {
            RemoveNotSeenListener();
        }
        else
        {
            ReplaceNotSeenListener(listeners);
        }
    }

    /// <summary>
    /// A second list of listeners, separate from notSeenListener; a listener registered in one is
    /// not in the other.
    /// </summary>
    public NotSeenRemovedListenerComponent notSeenRemovedListener { get { return (NotSeenRemovedListenerComponent)GetComponent(MetaComponentsLookup.NotSeenRemovedListener); } }
    public bool hasNotSeenRemovedListener { get { return HasComponent(MetaComponentsLookup.NotSeenRemovedListener); } }

    public void AddNotSeenRemovedListener(System.Collections.Generic.List<INotSeenRemovedListener> newValue)
    {
        var index = MetaComponentsLookup.NotSeenRemovedListener;
        var component = (NotSeenRemovedListenerComponent)CreateComponent(index, typeof(NotSeenRemovedListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceNotSeenRemovedListener(System.Collections.Generic.List<INotSeenRemovedListener> newValue)
    {
        var index = MetaComponentsLookup.NotSeenRemovedListener;
        var component = (NotSeenRemovedListenerComponent)CreateComponent(index, typeof(NotSeenRemovedListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveNotSeenRemovedListener()
    {
        RemoveComponent(MetaComponentsLookup.NotSeenRemovedListener);
    }

    /// <summary>
    /// Adds one listener to the list, starting a new list when there is none. The list is re-set
    /// through ReplaceNotSeenRemovedListener, so the change event fires even though the same list is kept.
    /// </summary>
    public void AddNotSeenRemovedListener(INotSeenRemovedListener value)
    {
        // Reuses the stored list, so every registration lands in one list object.
        var listeners = hasNotSeenRemovedListener
            ? notSeenRemovedListener.value
            : new System.Collections.Generic.List<INotSeenRemovedListener>();
        listeners.Add(value);
        ReplaceNotSeenRemovedListener(listeners);
    }

    /// <summary>
    /// Expects the listener component to be present. When the last listener goes, the component
    /// is removed unless removeComponentWhenEmpty is false.
    /// </summary>
    public void RemoveNotSeenRemovedListener(INotSeenRemovedListener value, bool removeComponentWhenEmpty = true)
    {
        // Requires the slot: an absent slot throws through the getter.
        var listeners = notSeenRemovedListener.value;
        listeners.Remove(value);
        // With removeComponentWhenEmpty false, emptying the list keeps the component with zero
        // entries.
        if (removeComponentWhenEmpty && listeners.Count == 0)
        {
            RemoveNotSeenRemovedListener();
        }
        else
        {
            ReplaceNotSeenRemovedListener(listeners);
        }
    }

    /// <summary>
    /// Int count of games; it is not clamped.
    /// </summary>
    public Zalvevex.NumberOfGamesComponent numberOfGames { get { return (Zalvevex.NumberOfGamesComponent)GetComponent(MetaComponentsLookup.NumberOfGames); } }
    public bool hasNumberOfGames { get { return HasComponent(MetaComponentsLookup.NumberOfGames); } }

    public void AddNumberOfGames(int newValue)
    {
        var index = MetaComponentsLookup.NumberOfGames;
        var component = (Zalvevex.NumberOfGamesComponent)CreateComponent(index, typeof(Zalvevex.NumberOfGamesComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Example: after a game, ReplaceNumberOfGames(numberOfGames.value + 1) moves 9 to 10. The
    /// first write needs AddNumberOfGames, or a Replace with the starting count, because the getter
    /// throws on an empty slot.
    /// </summary>
    public void ReplaceNumberOfGames(int newValue)
    {
        var index = MetaComponentsLookup.NumberOfGames;
        var component = (Zalvevex.NumberOfGamesComponent)CreateComponent(index, typeof(Zalvevex.NumberOfGamesComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveNumberOfGames()
    {
        RemoveComponent(MetaComponentsLookup.NumberOfGames);
    }

    /// <summary>
    /// List-based listeners for NumberOfGames, kept in a slot separate from the count itself.
    /// </summary>
    public NumberOfGamesListenerComponent numberOfGamesListener { get { return (NumberOfGamesListenerComponent)GetComponent(MetaComponentsLookup.NumberOfGamesListener); } }
    public bool hasNumberOfGamesListener { get { return HasComponent(MetaComponentsLookup.NumberOfGamesListener); } }

    public void AddNumberOfGamesListener(System.Collections.Generic.List<INumberOfGamesListener> newValue)
    {
        var index = MetaComponentsLookup.NumberOfGamesListener;
        var component = (NumberOfGamesListenerComponent)CreateComponent(index, typeof(NumberOfGamesListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceNumberOfGamesListener(System.Collections.Generic.List<INumberOfGamesListener> newValue)
    {
        var index = MetaComponentsLookup.NumberOfGamesListener;
        var component = (NumberOfGamesListenerComponent)CreateComponent(index, typeof(NumberOfGamesListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveNumberOfGamesListener()
    {
        RemoveComponent(MetaComponentsLookup.NumberOfGamesListener);
    }

    /// <summary>
    /// Adds one listener to the list, starting a new list when there is none. The list is re-set
    /// through ReplaceNumberOfGamesListener, so the change event fires even though the same list is kept.
    /// </summary>
    public void AddNumberOfGamesListener(INumberOfGamesListener value)
    {
        // A first call creates the list; later calls reuse it.
        var listeners = hasNumberOfGamesListener
            ? numberOfGamesListener.value
            : new System.Collections.Generic.List<INumberOfGamesListener>();
        listeners.Add(value);
        ReplaceNumberOfGamesListener(listeners);
    }

    /// <summary>
    /// Expects the listener component to be present. When the last listener goes, the component
    /// is removed unless removeComponentWhenEmpty is false.
    /// </summary>
    public void RemoveNumberOfGamesListener(INumberOfGamesListener value, bool removeComponentWhenEmpty = true)
    {
        // The getter throws if no list exists.
        var listeners = numberOfGamesListener.value;
        listeners.Remove(value);
        // The default true removes the whole component when the last listener leaves.
        if (removeComponentWhenEmpty && listeners.Count == 0)
        {
            RemoveNumberOfGamesListener();
        }
        else
        {
            ReplaceNumberOfGamesListener(listeners);
        }
    }

    /// <summary>
    /// Holds a UnityEngine.Vector2. It is a struct copied on assignment, so the stored seed does
    /// not change if the caller's vector does.
    /// </summary>
    public Zalvevex.Board.PerlinSeedComponent perlinSeed { get { return (Zalvevex.Board.PerlinSeedComponent)GetComponent(MetaComponentsLookup.PerlinSeed); } }
    public bool hasPerlinSeed { get { return HasComponent(MetaComponentsLookup.PerlinSeed); } }

    public void AddPerlinSeed(UnityEngine.Vector2 newValue)
    {
        var index = MetaComponentsLookup.PerlinSeed;
        var component = (Zalvevex.Board.PerlinSeedComponent)CreateComponent(index, typeof(Zalvevex.Board.PerlinSeedComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplacePerlinSeed(UnityEngine.Vector2 newValue)
    {
        var index = MetaComponentsLookup.PerlinSeed;
        var component = (Zalvevex.Board.PerlinSeedComponent)CreateComponent(index, typeof(Zalvevex.Board.PerlinSeedComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemovePerlinSeed()
    {
        RemoveComponent(MetaComponentsLookup.PerlinSeed);
    }

    /// <summary>
    /// Shared fallback instance for the PreserveScore flag when its pool is empty.
    /// </summary>
    private static readonly Zalvevex.Round.PreserveScoreComponent preserveScoreComponent = new Zalvevex.Round.PreserveScoreComponent();

    /// <summary>
    /// Same guarded toggle as the other flags: repeats of the current value are ignored.
    /// </summary>
    public bool flagPreserveScore
    {
        get { return HasComponent(MetaComponentsLookup.PreserveScore); }
        set
        {
            if (value != flagPreserveScore)
            {
                var index = MetaComponentsLookup.PreserveScore;
                if (value)
                {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : preserveScoreComponent;

                    AddComponent(index, component);
                }
                else
                {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Previous version string, stored as given and never compared here.
    /// </summary>
    public Zalvevex.GameVersion.PreviousVersionComponent previousVersion { get { return (Zalvevex.GameVersion.PreviousVersionComponent)GetComponent(MetaComponentsLookup.PreviousVersion); } }
    public bool hasPreviousVersion { get { return HasComponent(MetaComponentsLookup.PreviousVersion); } }

    public void AddPreviousVersion(string newValue)
    {
        var index = MetaComponentsLookup.PreviousVersion;
        var component = (Zalvevex.GameVersion.PreviousVersionComponent)CreateComponent(index, typeof(Zalvevex.GameVersion.PreviousVersionComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplacePreviousVersion(string newValue)
    {
        var index = MetaComponentsLookup.PreviousVersion;
        var component = (Zalvevex.GameVersion.PreviousVersionComponent)CreateComponent(index, typeof(Zalvevex.GameVersion.PreviousVersionComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemovePreviousVersion()
    {
        RemoveComponent(MetaComponentsLookup.PreviousVersion);
    }

    /// <summary>
    /// Holds a Zalvevex.Quality.QualityLevel in its own slot.
    /// </summary>
    public Zalvevex.Quality.QualityLevelComponent qualityLevel { get { return (Zalvevex.Quality.QualityLevelComponent)GetComponent(MetaComponentsLookup.QualityLevel); } }
    public bool hasQualityLevel { get { return HasComponent(MetaComponentsLookup.QualityLevel); } }

    public void AddQualityLevel(Zalvevex.Quality.QualityLevel newValue)
    {
        var index = MetaComponentsLookup.QualityLevel;
        var component = (Zalvevex.Quality.QualityLevelComponent)CreateComponent(index, typeof(Zalvevex.Quality.QualityLevelComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceQualityLevel(Zalvevex.Quality.QualityLevel newValue)
    {
        var index = MetaComponentsLookup.QualityLevel;
        var component = (Zalvevex.Quality.QualityLevelComponent)CreateComponent(index, typeof(Zalvevex.Quality.QualityLevelComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveQualityLevel()
    {
        RemoveComponent(MetaComponentsLookup.QualityLevel);
    }

    /// <summary>
    /// Holds a Zalvevex.Quality.QualitySource in its own slot. Setting it does not change
    /// qualityLevel, and the reverse also holds.
    /// </summary>
    public Zalvevex.Quality.QualitySourceComponent qualitySource { get { return (Zalvevex.Quality.QualitySourceComponent)GetComponent(MetaComponentsLookup.QualitySource); } }
    public bool hasQualitySource { get { return HasComponent(MetaComponentsLookup.QualitySource); } }

    public void AddQualitySource(Zalvevex.Quality.QualitySource newValue)
    {
        var index = MetaComponentsLookup.QualitySource;
        var component = (Zalvevex.Quality.QualitySourceComponent)CreateComponent(index, typeof(Zalvevex.Quality.QualitySourceComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceQualitySource(Zalvevex.Quality.QualitySource newValue)
    {
        var index = MetaComponentsLookup.QualitySource;
        var component = (Zalvevex.Quality.QualitySourceComponent)CreateComponent(index, typeof(Zalvevex.Quality.QualitySourceComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveQualitySource()
    {
        RemoveComponent(MetaComponentsLookup.QualitySource);
    }

    /// <summary>
    /// Shared fallback instance for the RemoveAds flag when its pool is empty.
    /// </summary>
    private static readonly Zalvevex.RemoveAdsComponent removeAdsComponent = new Zalvevex.RemoveAdsComponent();

    /// <summary>
    /// A settable bool despite the has prefix: assigning true attaches the RemoveAds component and
    /// assigning false removes it. It does more than report presence, as the other has properties
    /// do.
    /// </summary>
    public bool hasRemoveAds
    {
        get { return HasComponent(MetaComponentsLookup.RemoveAds); }
        set
        {
            if (value != hasRemoveAds)
            {
                var index = MetaComponentsLookup.RemoveAds;
                if (value)
                {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : removeAdsComponent;

                    AddComponent(index, component);
                }
                else
                {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// List of IRemoveAdsListener, whose method receives just the MetaEntity.
    /// </summary>
    public RemoveAdsListenerComponent removeAdsListener { get { return (RemoveAdsListenerComponent)GetComponent(MetaComponentsLookup.RemoveAdsListener); } }
    public bool hasRemoveAdsListener { get { return HasComponent(MetaComponentsLookup.RemoveAdsListener); } }

    public void AddRemoveAdsListener(System.Collections.Generic.List<IRemoveAdsListener> newValue)
    {
        var index = MetaComponentsLookup.RemoveAdsListener;
        var component = (RemoveAdsListenerComponent)CreateComponent(index, typeof(RemoveAdsListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceRemoveAdsListener(System.Collections.Generic.List<IRemoveAdsListener> newValue)
    {
        var index = MetaComponentsLookup.RemoveAdsListener;
        var component = (RemoveAdsListenerComponent)CreateComponent(index, typeof(RemoveAdsListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveRemoveAdsListener()
    {
        RemoveComponent(MetaComponentsLookup.RemoveAdsListener);
    }

    /// <summary>
    /// Adds one listener to the list, starting a new list when there is none. The list is re-set
    /// through ReplaceRemoveAdsListener, so the change event fires even though the same list is kept.
    /// </summary>
    public void AddRemoveAdsListener(IRemoveAdsListener value)
    {
        // The first registration creates the list; later ones reuse it.
        var listeners = hasRemoveAdsListener
            ? removeAdsListener.value
            : new System.Collections.Generic.List<IRemoveAdsListener>();
        listeners.Add(value);
        ReplaceRemoveAdsListener(listeners);
    }

    /// <summary>
    /// Expects the listener component to be present. When the last listener goes, the component
    /// is removed unless removeComponentWhenEmpty is false.
    /// </summary>
    public void RemoveRemoveAdsListener(IRemoveAdsListener value, bool removeComponentWhenEmpty = true)
    {
        // Throws if no list is attached.
        var listeners = removeAdsListener.value;
        listeners.Remove(value);
        // Example: [A, A] minus A leaves [A], because only the first match goes, so the component
        // stays.
        if (removeComponentWhenEmpty && listeners.Count == 0)
        {
            RemoveRemoveAdsListener();
        }
        else
        {
            ReplaceRemoveAdsListener(listeners);
        }
    }

    /// <summary>
    /// Float timeLeft; no lower bound is enforced.
    /// </summary>
    public Zalvevex.Revive.ReviveCountdownComponent reviveCountdown { get { return (Zalvevex.Revive.ReviveCountdownComponent)GetComponent(MetaComponentsLookup.ReviveCountdown); } }
    public bool hasReviveCountdown { get { return HasComponent(MetaComponentsLookup.ReviveCountdown); } }

    public void AddReviveCountdown(float newTimeLeft)
    {
        var index = MetaComponentsLookup.ReviveCountdown;
        var component = (Zalvevex.Revive.ReviveCountdownComponent)CreateComponent(index, typeof(Zalvevex.Revive.ReviveCountdownComponent));
        component.timeLeft = newTimeLeft;
        AddComponent(index, component);
    }

    /// <summary>
    /// Example: 5 seconds minus a 0.25 step is ReplaceReviveCountdown(reviveCountdown.timeLeft -
    /// 0.25f), which stores 4.75. The value can go below zero, since nothing clamps it.
    /// </summary>
    public void ReplaceReviveCountdown(float newTimeLeft)
    {
        var index = MetaComponentsLookup.ReviveCountdown;
        var component = (Zalvevex.Revive.ReviveCountdownComponent)CreateComponent(index, typeof(Zalvevex.Revive.ReviveCountdownComponent));
        component.timeLeft = newTimeLeft;
        ReplaceComponent(index, component);
    }

    public void RemoveReviveCountdown()
    {
        RemoveComponent(MetaComponentsLookup.ReviveCountdown);
    }

    /// <summary>
    /// Shared fallback instance for the ReviveForAdRequest flag when its pool is empty.
    /// </summary>
    private static readonly Zalvevex.Revive.ReviveForAdRequestComponent reviveForAdRequestComponent = new Zalvevex.Revive.ReviveForAdRequestComponent();

    /// <summary>
    /// This flag and the two request flags below sit in separate slots, so nothing here prevents
    /// more than one from being set at once.
    /// </summary>
    public bool isReviveForAdRequest
    {
        get { return HasComponent(MetaComponentsLookup.ReviveForAdRequest); }
        set
        {
            if (value != isReviveForAdRequest)
            {
                var index = MetaComponentsLookup.ReviveForAdRequest;
                if (value)
                {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : reviveForAdRequestComponent;

                    AddComponent(index, component);
                }
                else
                {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Shared fallback instance for the ReviveForCurrencyRequest flag when its pool is empty.
    /// </summary>
    private static readonly Zalvevex.Revive.ReviveForCurrencyRequestComponent reviveForCurrencyRequestComponent = new Zalvevex.Revive.ReviveForCurrencyRequestComponent();

    /// <summary>
    /// Guarded toggle: assigning the current state does nothing, so no duplicate add or failing
    /// remove occurs.
    /// </summary>
    public bool isReviveForCurrencyRequest
    {
        get { return HasComponent(MetaComponentsLookup.ReviveForCurrencyRequest); }
        set
        {
            if (value != isReviveForCurrencyRequest)
            {
                var index = MetaComponentsLookup.ReviveForCurrencyRequest;
                if (value)
                {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : reviveForCurrencyRequestComponent;

                    AddComponent(index, component);
                }
                else
                {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Shared fallback instance for the ReviveForFreeRequest flag when its pool is empty.
    /// </summary>
    private static readonly Zalvevex.Revive.ReviveForFreeRequestComponent reviveForFreeRequestComponent = new Zalvevex.Revive.ReviveForFreeRequestComponent();

    /// <summary>
    /// Guarded toggle, with the same no-op behavior on repeats as the other request flags.
    /// </summary>
    public bool isReviveForFreeRequest
    {
        get { return HasComponent(MetaComponentsLookup.ReviveForFreeRequest); }
        set
        {
            if (value != isReviveForFreeRequest)
            {
                var index = MetaComponentsLookup.ReviveForFreeRequest;
                if (value)
                {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : reviveForFreeRequestComponent;

                    AddComponent(index, component);
                }
                else
                {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Int price; it is not clamped or checked against any balance here.
    /// </summary>
    public Zalvevex.Revive.RevivePriceComponent revivePrice { get { return (Zalvevex.Revive.RevivePriceComponent)GetComponent(MetaComponentsLookup.RevivePrice); } }
    public bool hasRevivePrice { get { return HasComponent(MetaComponentsLookup.RevivePrice); } }

    public void AddRevivePrice(int newValue)
    {
        var index = MetaComponentsLookup.RevivePrice;
        var component = (Zalvevex.Revive.RevivePriceComponent)CreateComponent(index, typeof(Zalvevex.Revive.RevivePriceComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceRevivePrice(int newValue)
    {
        var index = MetaComponentsLookup.RevivePrice;
        var component = (Zalvevex.Revive.RevivePriceComponent)CreateComponent(index, typeof(Zalvevex.Revive.RevivePriceComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveRevivePrice()
    {
        RemoveComponent(MetaComponentsLookup.RevivePrice);
    }

    /// <summary>
    /// RevivesCount, RevivesForAdCount and RevivesForCurrencyCount are three independent ints. None
    /// is derived from the others here, so keeping them consistent with each other is left to
    /// callers.
    /// </summary>
    public Zalvevex.Revive.RevivesCountComponent revivesCount { get { return (Zalvevex.Revive.RevivesCountComponent)GetComponent(MetaComponentsLookup.RevivesCount); } }
    public bool hasRevivesCount { get { return HasComponent(MetaComponentsLookup.RevivesCount); } }

    public void AddRevivesCount(int newValue)
    {
        var index = MetaComponentsLookup.RevivesCount;
        var component = (Zalvevex.Revive.RevivesCountComponent)CreateComponent(index, typeof(Zalvevex.Revive.RevivesCountComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceRevivesCount(int newValue)
    {
        var index = MetaComponentsLookup.RevivesCount;
        var component = (Zalvevex.Revive.RevivesCountComponent)CreateComponent(index, typeof(Zalvevex.Revive.RevivesCountComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveRevivesCount()
    {
        RemoveComponent(MetaComponentsLookup.RevivesCount);
    }

    /// <summary>
    /// Ad revive count, separate from revivesCount.
    /// </summary>
    public Zalvevex.Revive.RevivesForAdCountComponent revivesForAdCount { get { return (Zalvevex.Revive.RevivesForAdCountComponent)GetComponent(MetaComponentsLookup.RevivesForAdCount); } }
    public bool hasRevivesForAdCount { get { return HasComponent(MetaComponentsLookup.RevivesForAdCount); } }

    public void AddRevivesForAdCount(int newValue)
    {
        var index = MetaComponentsLookup.RevivesForAdCount;
        var component = (Zalvevex.Revive.RevivesForAdCountComponent)CreateComponent(index, typeof(Zalvevex.Revive.RevivesForAdCountComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceRevivesForAdCount(int newValue)
    {
        var index = MetaComponentsLookup.RevivesForAdCount;
        var component = (Zalvevex.Revive.RevivesForAdCountComponent)CreateComponent(index, typeof(Zalvevex.Revive.RevivesForAdCountComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveRevivesForAdCount()
    {
        RemoveComponent(MetaComponentsLookup.RevivesForAdCount);
    }

    /// <summary>
    /// Currency revive count, separate from the other two revive counts.
    /// </summary>
    public Zalvevex.Revive.RevivesForCurrencyCountComponent revivesForCurrencyCount { get { return (Zalvevex.Revive.RevivesForCurrencyCountComponent)GetComponent(MetaComponentsLookup.RevivesForCurrencyCount); } }
    public bool hasRevivesForCurrencyCount { get { return HasComponent(MetaComponentsLookup.RevivesForCurrencyCount); } }

    public void AddRevivesForCurrencyCount(int newValue)
    {
        var index = MetaComponentsLookup.RevivesForCurrencyCount;
        var component = (Zalvevex.Revive.RevivesForCurrencyCountComponent)CreateComponent(index, typeof(Zalvevex.Revive.RevivesForCurrencyCountComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceRevivesForCurrencyCount(int newValue)
    {
        var index = MetaComponentsLookup.RevivesForCurrencyCount;
        var component = (Zalvevex.Revive.RevivesForCurrencyCountComponent)CreateComponent(index, typeof(Zalvevex.Revive.RevivesForCurrencyCountComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveRevivesForCurrencyCount()
    {
        RemoveComponent(MetaComponentsLookup.RevivesForCurrencyCount);
    }

    /// <summary>
    /// Holds one ReviveState in the field current. Unlike gameState, no previous value is kept.
    /// </summary>
    public Zalvevex.Revive.ReviveStateComponent reviveState { get { return (Zalvevex.Revive.ReviveStateComponent)GetComponent(MetaComponentsLookup.ReviveState); } }
    public bool hasReviveState { get { return HasComponent(MetaComponentsLookup.ReviveState); } }

    public void AddReviveState(Zalvevex.Revive.ReviveState newCurrent)
    {
        var index = MetaComponentsLookup.ReviveState;
        var component = (Zalvevex.Revive.ReviveStateComponent)CreateComponent(index, typeof(Zalvevex.Revive.ReviveStateComponent));
        component.current = newCurrent;
        AddComponent(index, component);
    }

    public void ReplaceReviveState(Zalvevex.Revive.ReviveState newCurrent)
    {
        var index = MetaComponentsLookup.ReviveState;
        var component = (Zalvevex.Revive.ReviveStateComponent)CreateComponent(index, typeof(Zalvevex.Revive.ReviveStateComponent));
        component.current = newCurrent;
        ReplaceComponent(index, component);
    }

    public void RemoveReviveState()
    {
        RemoveComponent(MetaComponentsLookup.ReviveState);
    }

    /// <summary>
    /// Single listener slot for revive state; a replace drops the earlier listener.
    /// </summary>
    public Zalvevex.Revive.ReviveStateListenerComponent reviveStateListener { get { return (Zalvevex.Revive.ReviveStateListenerComponent)GetComponent(MetaComponentsLookup.ReviveStateListener); } }
    public bool hasReviveStateListener { get { return HasComponent(MetaComponentsLookup.ReviveStateListener); } }

    public void AddReviveStateListener(Zalvevex.Revive.IReviveStateListener newListener)
    {
        var index = MetaComponentsLookup.ReviveStateListener;
        var component = (Zalvevex.Revive.ReviveStateListenerComponent)CreateComponent(index, typeof(Zalvevex.Revive.ReviveStateListenerComponent));
        component.listener = newListener;
        AddComponent(index, component);
    }

    public void ReplaceReviveStateListener(Zalvevex.Revive.IReviveStateListener newListener)
    {
        var index = MetaComponentsLookup.ReviveStateListener;
        var component = (Zalvevex.Revive.ReviveStateListenerComponent)CreateComponent(index, typeof(Zalvevex.Revive.ReviveStateListenerComponent));
        component.listener = newListener;
        ReplaceComponent(index, component);
    }

    public void RemoveReviveStateListener()
    {
        RemoveComponent(MetaComponentsLookup.ReviveStateListener);
    }

    /// <summary>
    /// Single IRewardedAdReadyListener slot, held in the field listener.
    /// </summary>
    public Zalvevex.Ads.RewardedAdReadyListenerComponent rewardedAdReadyListener { get { return (Zalvevex.Ads.RewardedAdReadyListenerComponent)GetComponent(MetaComponentsLookup.RewardedAdReadyListener); } }
    public bool hasRewardedAdReadyListener { get { return HasComponent(MetaComponentsLookup.RewardedAdReadyListener); } }

    public void AddRewardedAdReadyListener(IRewardedAdReadyListener newListener)
    {
        var index = MetaComponentsLookup.RewardedAdReadyListener;
        var component = (Zalvevex.Ads.RewardedAdReadyListenerComponent)CreateComponent(index, typeof(Zalvevex.Ads.RewardedAdReadyListenerComponent));
        component.listener = newListener;
        AddComponent(index, component);
    }

    public void ReplaceRewardedAdReadyListener(IRewardedAdReadyListener newListener)
    {
        var index = MetaComponentsLookup.RewardedAdReadyListener;
        var component = (Zalvevex.Ads.RewardedAdReadyListenerComponent)CreateComponent(index, typeof(Zalvevex.Ads.RewardedAdReadyListenerComponent));
        component.listener = newListener;
        ReplaceComponent(index, component);
    }

    public void RemoveRewardedAdReadyListener()
    {
        RemoveComponent(MetaComponentsLookup.RewardedAdReadyListener);
    }

    /// <summary>
    /// Placement string for a watched rewarded ad; one placement is stored at a time.
    /// </summary>
    public Zalvevex.RewardedAdWatchedComponent rewardedAdWatched { get { return (Zalvevex.RewardedAdWatchedComponent)GetComponent(MetaComponentsLookup.RewardedAdWatched); } }
    public bool hasRewardedAdWatched { get { return HasComponent(MetaComponentsLookup.RewardedAdWatched); } }

    public void AddRewardedAdWatched(string newPlacement)
    {
        var index = MetaComponentsLookup.RewardedAdWatched;
        var component = (Zalvevex.RewardedAdWatchedComponent)CreateComponent(index, typeof(Zalvevex.RewardedAdWatchedComponent));
        component.placement = newPlacement;
        AddComponent(index, component);
    }

    public void ReplaceRewardedAdWatched(string newPlacement)
    {
        var index = MetaComponentsLookup.RewardedAdWatched;
        var component = (Zalvevex.RewardedAdWatchedComponent)CreateComponent(index, typeof(Zalvevex.RewardedAdWatchedComponent));
        component.placement = newPlacement;
        ReplaceComponent(index, component);
    }

    public void RemoveRewardedAdWatched()
    {
        RemoveComponent(MetaComponentsLookup.RewardedAdWatched);
    }

    /// <summary>
    /// Round number held in the field number; it is not clamped.
    /// </summary>
    public Cyririx.Round.RoundComponent round { get { return (Cyririx.Round.RoundComponent)GetComponent(MetaComponentsLookup.Round); } }
    public bool hasRound { get { return HasComponent(MetaComponentsLookup.Round); } }

    public void AddRound(int newNumber)
    {
        var index = MetaComponentsLookup.Round;
        var component = (Cyririx.Round.RoundComponent)CreateComponent(index, typeof(Cyririx.Round.RoundComponent));
        component.number = newNumber;
        AddComponent(index, component);
    }

    public void ReplaceRound(int newNumber)
    {
        var index = MetaComponentsLookup.Round;
        var component = (Cyririx.Round.RoundComponent)CreateComponent(index, typeof(Cyririx.Round.RoundComponent));
        component.number = newNumber;
        ReplaceComponent(index, component);
    }

    public void RemoveRound()
    {
        RemoveComponent(MetaComponentsLookup.Round);
    }

    /// <summary>
    /// Bool isWon. An absent component means no result, which is different from false.
    /// </summary>
    public Zalvevex.Round.RoundResultComponent roundResult { get { return (Zalvevex.Round.RoundResultComponent)GetComponent(MetaComponentsLookup.RoundResult); } }
    public bool hasRoundResult { get { return HasComponent(MetaComponentsLookup.RoundResult); } }

    public void AddRoundResult(bool newIsWon)
    {
        var index = MetaComponentsLookup.RoundResult;
        var component = (Zalvevex.Round.RoundResultComponent)CreateComponent(index, typeof(Zalvevex.Round.RoundResultComponent));
        component.isWon = newIsWon;
        AddComponent(index, component);
    }

    public void ReplaceRoundResult(bool newIsWon)
    {
        var index = MetaComponentsLookup.RoundResult;
        var component = (Zalvevex.Round.RoundResultComponent)CreateComponent(index, typeof(Zalvevex.Round.RoundResultComponent));
        component.isWon = newIsWon;
        ReplaceComponent(index, component);
    }

    public void RemoveRoundResult()
    {
        RemoveComponent(MetaComponentsLookup.RoundResult);
    }

    /// <summary>
    /// Single listener held in the field instance.
    /// </summary>
    public Zalvevex.Round.RoundResultListenerComponent roundResultListener { get { return (Zalvevex.Round.RoundResultListenerComponent)GetComponent(MetaComponentsLookup.RoundResultListener); } }
    public bool hasRoundResultListener { get { return HasComponent(MetaComponentsLookup.RoundResultListener); } }

    public void AddRoundResultListener(Zalvevex.Round.IRoundResultListener newInstance)
    {
        var index = MetaComponentsLookup.RoundResultListener;
        var component = (Zalvevex.Round.RoundResultListenerComponent)CreateComponent(index, typeof(Zalvevex.Round.RoundResultListenerComponent));
        component.instance = newInstance;
        AddComponent(index, component);
    }

    public void ReplaceRoundResultListener(Zalvevex.Round.IRoundResultListener newInstance)
    {
        var index = MetaComponentsLookup.RoundResultListener;
        var component = (Zalvevex.Round.RoundResultListenerComponent)CreateComponent(index, typeof(Zalvevex.Round.RoundResultListenerComponent));
        component.instance = newInstance;
        ReplaceComponent(index, component);
    }

    public void RemoveRoundResultListener()
    {
        RemoveComponent(MetaComponentsLookup.RoundResultListener);
    }

    /// <summary>
    /// Int count of finished rounds; it is not clamped.
    /// </summary>
    public Zalvevex.Round.RoundsFinishedComponent roundsFinished { get { return (Zalvevex.Round.RoundsFinishedComponent)GetComponent(MetaComponentsLookup.RoundsFinished); } }
    public bool hasRoundsFinished { get { return HasComponent(MetaComponentsLookup.RoundsFinished); } }

    public void AddRoundsFinished(int newValue)
    {
        var index = MetaComponentsLookup.RoundsFinished;
        var component = (Zalvevex.Round.RoundsFinishedComponent)CreateComponent(index, typeof(Zalvevex.Round.RoundsFinishedComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceRoundsFinished(int newValue)
    {
        var index = MetaComponentsLookup.RoundsFinished;
        var component = (Zalvevex.Round.RoundsFinishedComponent)CreateComponent(index, typeof(Zalvevex.Round.RoundsFinishedComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveRoundsFinished()
    {
        RemoveComponent(MetaComponentsLookup.RoundsFinished);
    }

    /// <summary>
    /// Shared fallback instance for the SaveRequest flag when its pool is empty.
    /// </summary>
    private static readonly Zalvevex.SaveRequestComponent saveRequestComponent = new Zalvevex.SaveRequestComponent();

    /// <summary>
    /// Raising the flag while it is already raised does nothing. Several save requests in a row
    /// therefore collapse into one attached component and one add event.
    /// </summary>
    public bool flagSaveRequest
    {
        get { return HasComponent(MetaComponentsLookup.SaveRequest); }
        set
        {
            if (value != flagSaveRequest)
            {
                var index = MetaComponentsLookup.SaveRequest;
                if (value)
                {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : saveRequestComponent;

                    AddComponent(index, component);
                }
                else
                {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Int count of sessions; it is not clamped.
    /// </summary>
    public Zalvevex.Session.SessionsCountComponent sessionsCount { get { return (Zalvevex.Session.SessionsCountComponent)GetComponent(MetaComponentsLookup.SessionsCount); } }
    public bool hasSessionsCount { get { return HasComponent(MetaComponentsLookup.SessionsCount); } }

    public void AddSessionsCount(int newValue)
    {
        var index = MetaComponentsLookup.SessionsCount;
        var component = (Zalvevex.Session.SessionsCountComponent)CreateComponent(index, typeof(Zalvevex.Session.SessionsCountComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceSessionsCount(int newValue)
    {
        var index = MetaComponentsLookup.SessionsCount;
        var component = (Zalvevex.Session.SessionsCountComponent)CreateComponent(index, typeof(Zalvevex.Session.SessionsCountComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveSessionsCount()
    {
        RemoveComponent(MetaComponentsLookup.SessionsCount);
    }

    /// <summary>
    /// Holds a PlayerSkin under the field config, stored as passed.
    /// </summary>
    public Zalvevex.Inventory.Skins.SkinComponent skin { get { return (Zalvevex.Inventory.Skins.SkinComponent)GetComponent(MetaComponentsLookup.Skin); } }
    public bool hasSkin { get { return HasComponent(MetaComponentsLookup.Skin); } }

    public void AddSkin(Zalvevex.PlayerSkin newConfig)
    {
        var index = MetaComponentsLookup.Skin;
        var component = (Zalvevex.Inventory.Skins.SkinComponent)CreateComponent(index, typeof(Zalvevex.Inventory.Skins.SkinComponent));
        component.config = newConfig;
        AddComponent(index, component);
    }

    public void ReplaceSkin(Zalvevex.PlayerSkin newConfig)
    {
        var index = MetaComponentsLookup.Skin;
        var component = (Zalvevex.Inventory.Skins.SkinComponent)CreateComponent(index, typeof(Zalvevex.Inventory.Skins.SkinComponent));
        component.config = newConfig;
        ReplaceComponent(index, component);
    }

    public void RemoveSkin()
    {
        RemoveComponent(MetaComponentsLookup.Skin);
    }

    /// <summary>
    /// Single IStorageReloadListener slot; a replace drops the earlier listener.
    /// </summary>
    public Zalvevex.StoregeReloadListenerComponent storegeReloadListener { get { return (Zalvevex.StoregeReloadListenerComponent)GetComponent(MetaComponentsLookup.StoregeReloadListener); } }
    public bool hasStoregeReloadListener { get { return HasComponent(MetaComponentsLookup.StoregeReloadListener); } }

    public void AddStoregeReloadListener(Zalvevex.IStorageReloadListener newListener)
    {
        var index = MetaComponentsLookup.StoregeReloadListener;
        var component = (Zalvevex.StoregeReloadListenerComponent)CreateComponent(index, typeof(Zalvevex.StoregeReloadListenerComponent));
        component.listener = newListener;
        AddComponent(index, component);
    }

    public void ReplaceStoregeReloadListener(Zalvevex.IStorageReloadListener newListener)
    {
        var index = MetaComponentsLookup.StoregeReloadListener;
        var component = (Zalvevex.StoregeReloadListenerComponent)CreateComponent(index, typeof(Zalvevex.StoregeReloadListenerComponent));
        component.listener = newListener;
        ReplaceComponent(index, component);
    }

    public void RemoveStoregeReloadListener()
    {
        RemoveComponent(MetaComponentsLookup.StoregeReloadListener);
    }

    /// <summary>
    /// Float time value, held apart from reviveCountdown.
    /// </summary>
    public Zalvevex.Round.TimeComponent time { get { return (Zalvevex.Round.TimeComponent)GetComponent(MetaComponentsLookup.Time); } }
    public bool hasTime { get { return HasComponent(MetaComponentsLookup.Time); } }

    public void AddTime(float newValue)
    {
        var index = MetaComponentsLookup.Time;
        var component = (Zalvevex.Round.TimeComponent)CreateComponent(index, typeof(Zalvevex.Round.TimeComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceTime(float newValue)
    {
        var index = MetaComponentsLookup.Time;
        var component = (Zalvevex.Round.TimeComponent)CreateComponent(index, typeof(Zalvevex.Round.TimeComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveTime()
    {
        RemoveComponent(MetaComponentsLookup.Time);
    }

    /// <summary>
    /// Int running total of distance; it is not clamped.
    /// </summary>
    public Zalvevex.TotalDistancePassedComponent totalDistancePassed { get { return (Zalvevex.TotalDistancePassedComponent)GetComponent(MetaComponentsLookup.TotalDistancePassed); } }
    public bool hasTotalDistancePassed { get { return HasComponent(MetaComponentsLookup.TotalDistancePassed); } }

    public void AddTotalDistancePassed(int newValue)
    {
        var index = MetaComponentsLookup.TotalDistancePassed;
        var component = (Zalvevex.TotalDistancePassedComponent)CreateComponent(index, typeof(Zalvevex.TotalDistancePassedComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceTotalDistancePassed(int newValue)
    {
        var index = MetaComponentsLookup.TotalDistancePassed;
        var component = (Zalvevex.TotalDistancePassedComponent)CreateComponent(index, typeof(Zalvevex.TotalDistancePassedComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveTotalDistancePassed()
    {
        RemoveComponent(MetaComponentsLookup.TotalDistancePassed);
    }

    /// <summary>
    /// List of listeners whose method receives the entity and an int.
    /// </summary>
    public TotalDistancePassedListenerComponent totalDistancePassedListener { get { return (TotalDistancePassedListenerComponent)GetComponent(MetaComponentsLookup.TotalDistancePassedListener); } }
    public bool hasTotalDistancePassedListener { get { return HasComponent(MetaComponentsLookup.TotalDistancePassedListener); } }

    public void AddTotalDistancePassedListener(System.Collections.Generic.List<ITotalDistancePassedListener> newValue)
    {
        var index = MetaComponentsLookup.TotalDistancePassedListener;
        var component = (TotalDistancePassedListenerComponent)CreateComponent(index, typeof(TotalDistancePassedListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceTotalDistancePassedListener(System.Collections.Generic.List<ITotalDistancePassedListener> newValue)
    {
        var index = MetaComponentsLookup.TotalDistancePassedListener;
        var component = (TotalDistancePassedListenerComponent)CreateComponent(index, typeof(TotalDistancePassedListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveTotalDistancePassedListener()
    {
        RemoveComponent(MetaComponentsLookup.TotalDistancePassedListener);
    }

    /// <summary>
    /// Adds one listener to the list, starting a new list when there is none. The list is re-set
    /// through ReplaceTotalDistancePassedListener, so the change event fires even though the same list is kept.
    /// </summary>
    public void AddTotalDistancePassedListener(ITotalDistancePassedListener value)
    {
        // The first registration creates the list; later ones extend the same list.
        var listeners = hasTotalDistancePassedListener
            ? totalDistancePassedListener.value
            : new System.Collections.Generic.List<ITotalDistancePassedListener>();
        listeners.Add(value);
        ReplaceTotalDistancePassedListener(listeners);
    }

    /// <summary>
    /// Expects the listener component to be present. When the last listener goes, the component
    /// is removed unless removeComponentWhenEmpty is false.
    /// </summary>
    public void RemoveTotalDistancePassedListener(ITotalDistancePassedListener value, bool removeComponentWhenEmpty = true)
    {
        // Throws if no list is attached.
        var listeners = totalDistancePassedListener.value;
        listeners.Remove(value);
        // Example: [A, B] minus B re-sets [A]; then minus A removes the component under the
        // default.
        if (removeComponentWhenEmpty && listeners.Count == 0)
        {
            RemoveTotalDistancePassedListener();
        }
        else
        {
            ReplaceTotalDistancePassedListener(listeners);
        }
    }

    /// <summary>
    /// Int running total of enemies killed; it is not clamped.
    /// </summary>
    public Zalvevex.TotalEnemiesKilledComponent totalEnemiesKilled { get { return (Zalvevex.TotalEnemiesKilledComponent)GetComponent(MetaComponentsLookup.TotalEnemiesKilled); } }
    public bool hasTotalEnemiesKilled { get { return HasComponent(MetaComponentsLookup.TotalEnemiesKilled); } }

    public void AddTotalEnemiesKilled(int newValue)
    {
        var index = MetaComponentsLookup.TotalEnemiesKilled;
        var component = (Zalvevex.TotalEnemiesKilledComponent)CreateComponent(index, typeof(Zalvevex.TotalEnemiesKilledComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceTotalEnemiesKilled(int newValue)
    {
        var index = MetaComponentsLookup.TotalEnemiesKilled;
        var component = (Zalvevex.TotalEnemiesKilledComponent)CreateComponent(index, typeof(Zalvevex.TotalEnemiesKilledComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveTotalEnemiesKilled()
    {
        RemoveComponent(MetaComponentsLookup.TotalEnemiesKilled);
    }

    /// <summary>
    /// List of listeners whose method receives the entity and an int.
    /// </summary>
    public TotalEnemiesKilledListenerComponent totalEnemiesKilledListener { get { return (TotalEnemiesKilledListenerComponent)GetComponent(MetaComponentsLookup.TotalEnemiesKilledListener); } }
    public bool hasTotalEnemiesKilledListener { get { return HasComponent(MetaComponentsLookup.TotalEnemiesKilledListener); } }

    public void AddTotalEnemiesKilledListener(System.Collections.Generic.List<ITotalEnemiesKilledListener> newValue)
    {
        var index = MetaComponentsLookup.TotalEnemiesKilledListener;
        var component = (TotalEnemiesKilledListenerComponent)CreateComponent(index, typeof(TotalEnemiesKilledListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceTotalEnemiesKilledListener(System.Collections.Generic.List<ITotalEnemiesKilledListener> newValue)
    {
        var index = MetaComponentsLookup.TotalEnemiesKilledListener;
        var component = (TotalEnemiesKilledListenerComponent)CreateComponent(index, typeof(TotalEnemiesKilledListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveTotalEnemiesKilledListener()
    {
        RemoveComponent(MetaComponentsLookup.TotalEnemiesKilledListener);
    }

    /// <summary>
    /// Adds one listener to the list, starting a new list when there is none. The list is re-set
    /// through ReplaceTotalEnemiesKilledListener, so the change event fires even though the same list is kept.
    /// </summary>
    public void AddTotalEnemiesKilledListener(ITotalEnemiesKilledListener value)
    {
        // Reuses any stored list; duplicates are allowed.
        var listeners = hasTotalEnemiesKilledListener
            ? totalEnemiesKilledListener.value
            : new System.Collections.Generic.List<ITotalEnemiesKilledListener>();
        listeners.Add(value);
        ReplaceTotalEnemiesKilledListener(listeners);
    }

    /// <summary>
    /// Expects the listener component to be present. When the last listener goes, the component
    /// is removed unless removeComponentWhenEmpty is false.
    /// </summary>
    public void RemoveTotalEnemiesKilledListener(ITotalEnemiesKilledListener value, bool removeComponentWhenEmpty = true)
    {
        // The getter throws when the slot is empty.
        var listeners = totalEnemiesKilledListener.value;
        listeners.Remove(value);
        // With the flag false, an emptied list stays attached with zero entries.
        if (removeComponentWhenEmpty && listeners.Count == 0)
        {
            RemoveTotalEnemiesKilledListener();
        }
        else
        {
            ReplaceTotalEnemiesKilledListener(listeners);
        }
    }

    /// <summary>
    /// Int running total of revives used; it is kept apart from revivesCount and is not derived
    /// from it.
    /// </summary>
    public Zalvevex.TotalRevivesUsedComponent totalRevivesUsed { get { return (Zalvevex.TotalRevivesUsedComponent)GetComponent(MetaComponentsLookup.TotalRevivesUsed); } }
    public bool hasTotalRevivesUsed { get { return HasComponent(MetaComponentsLookup.TotalRevivesUsed); } }

    public void AddTotalRevivesUsed(int newValue)
    {
        var index = MetaComponentsLookup.TotalRevivesUsed;
        var component = (Zalvevex.TotalRevivesUsedComponent)CreateComponent(index, typeof(Zalvevex.TotalRevivesUsedComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceTotalRevivesUsed(int newValue)
    {
        var index = MetaComponentsLookup.TotalRevivesUsed;
        var component = (Zalvevex.TotalRevivesUsedComponent)CreateComponent(index, typeof(Zalvevex.TotalRevivesUsedComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveTotalRevivesUsed()
    {
        RemoveComponent(MetaComponentsLookup.TotalRevivesUsed);
    }

    /// <summary>
    /// List of listeners whose method receives the entity and an int.
    /// </summary>
    public TotalRevivesUsedListenerComponent totalRevivesUsedListener { get { return (TotalRevivesUsedListenerComponent)GetComponent(MetaComponentsLookup.TotalRevivesUsedListener); } }
    public bool hasTotalRevivesUsedListener { get { return HasComponent(MetaComponentsLookup.TotalRevivesUsedListener); } }

    public void AddTotalRevivesUsedListener(System.Collections.Generic.List<ITotalRevivesUsedListener> newValue)
    {
        var index = MetaComponentsLookup.TotalRevivesUsedListener;
        var component = (TotalRevivesUsedListenerComponent)CreateComponent(index, typeof(TotalRevivesUsedListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceTotalRevivesUsedListener(System.Collections.Generic.List<ITotalRevivesUsedListener> newValue)
    {
        var index = MetaComponentsLookup.TotalRevivesUsedListener;
        var component = (TotalRevivesUsedListenerComponent)CreateComponent(index, typeof(TotalRevivesUsedListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveTotalRevivesUsedListener()
    {
        RemoveComponent(MetaComponentsLookup.TotalRevivesUsedListener);
    }

    /// <summary>
    /// Adds one listener to the list, starting a new list when there is none. The list is re-set
    /// through ReplaceTotalRevivesUsedListener, so the change event fires even though the same list is kept.
    /// </summary>
    public void AddTotalRevivesUsedListener(ITotalRevivesUsedListener value)
    {
        // The first call creates the list; later calls reuse it.
        var listeners = hasTotalRevivesUsedListener
            ? totalRevivesUsedListener.value
            : new System.Collections.Generic.List<ITotalRevivesUsedListener>();
        listeners.Add(value);
        ReplaceTotalRevivesUsedListener(listeners);
    }

    /// <summary>
    /// Expects the listener component to be present. When the last listener goes, the component
    /// is removed unless removeComponentWhenEmpty is false.
    /// </summary>
    public void RemoveTotalRevivesUsedListener(ITotalRevivesUsedListener value, bool removeComponentWhenEmpty = true)
    {
        // Requires the slot; otherwise the getter throws.
        var listeners = totalRevivesUsedListener.value;
        listeners.Remove(value);
        // The default true drops the component when the last listener goes.
        if (removeComponentWhenEmpty && listeners.Count == 0)
        {
            RemoveTotalRevivesUsedListener();
        }
        else
        {
            ReplaceTotalRevivesUsedListener(listeners);
        }
    }

    /// <summary>
    /// Three fields, id, name and finished, that are always written together.
    /// </summary>
    public Zalvevex.Tutorial.TutorialMilestoneComponent tutorialMilestone { get { return (Zalvevex.Tutorial.TutorialMilestoneComponent)GetComponent(MetaComponentsLookup.TutorialMilestone); } }
    public bool hasTutorialMilestone { get { return HasComponent(MetaComponentsLookup.TutorialMilestone); } }

    public void AddTutorialMilestone(int newId, string newName, bool newFinished)
    {
        var index = MetaComponentsLookup.TutorialMilestone;
        var component = (Zalvevex.Tutorial.TutorialMilestoneComponent)CreateComponent(index, typeof(Zalvevex.Tutorial.TutorialMilestoneComponent));
        component.id = newId;
        component.name = newName;
        component.finished = newFinished;
        AddComponent(index, component);
    }

    /// <summary>
    /// Marking a milestone done while keeping its id and name is
    /// ReplaceTutorialMilestone(tutorialMilestone.id, tutorialMilestone.name, true).
    /// </summary>
    public void ReplaceTutorialMilestone(int newId, string newName, bool newFinished)
    {
        var index = MetaComponentsLookup.TutorialMilestone;
        var component = (Zalvevex.Tutorial.TutorialMilestoneComponent)CreateComponent(index, typeof(Zalvevex.Tutorial.TutorialMilestoneComponent));
        component.id = newId;
        component.name = newName;
        component.finished = newFinished;
        ReplaceComponent(index, component);
    }

    public void RemoveTutorialMilestone()
    {
        RemoveComponent(MetaComponentsLookup.TutorialMilestone);
    }

    /// <summary>
    /// Shared fallback instance for the Unlocked flag when its pool is empty.
    /// </summary>
    private static readonly Zalvevex.Inventory.Skins.UnlockedComponent unlockedComponent = new Zalvevex.Inventory.Skins.UnlockedComponent();

    /// <summary>
    /// Guarded toggle; repeats of the current state are ignored.
    /// </summary>
    public bool isUnlocked
    {
        get { return HasComponent(MetaComponentsLookup.Unlocked); }
        set
        {
            if (value != isUnlocked)
            {
                var index = MetaComponentsLookup.Unlocked;
                if (value)
                {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : unlockedComponent;

                    AddComponent(index, component);
                }
                else
                {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// List of IUnlockedListener, whose method receives just the entity.
    /// </summary>
    public UnlockedListenerComponent unlockedListener { get { return (UnlockedListenerComponent)GetComponent(MetaComponentsLookup.UnlockedListener); } }
    public bool hasUnlockedListener { get { return HasComponent(MetaComponentsLookup.UnlockedListener); } }

    public void AddUnlockedListener(System.Collections.Generic.List<IUnlockedListener> newValue)
    {
        var index = MetaComponentsLookup.UnlockedListener;
        var component = (UnlockedListenerComponent)CreateComponent(index, typeof(UnlockedListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceUnlockedListener(System.Collections.Generic.List<IUnlockedListener> newValue)
    {
        var index = MetaComponentsLookup.UnlockedListener;
        var component = (UnlockedListenerComponent)CreateComponent(index, typeof(UnlockedListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveUnlockedListener()
    {
        RemoveComponent(MetaComponentsLookup.UnlockedListener);
    }

    /// <summary>
    /// Adds one listener to the list, starting a new list when there is none. The list is re-set
    /// through ReplaceUnlockedListener, so the change event fires even though the same list is kept.
    /// </summary>
    public void AddUnlockedListener(IUnlockedListener value)
    {
        // The first registration creates the list; later ones reuse it.
        var listeners = hasUnlockedListener
            ? unlockedListener.value
            : new System.Collections.Generic.List<IUnlockedListener>();
        listeners.Add(value);
        ReplaceUnlockedListener(listeners);
    }

    /// <summary>
    /// Expects the listener component to be present. When the last listener goes, the component
    /// is removed unless removeComponentWhenEmpty is false.
    /// </summary>
    public void RemoveUnlockedListener(IUnlockedListener value, bool removeComponentWhenEmpty = true)
    {
        // Throws if no list is attached.
        var listeners = unlockedListener.value;
        listeners.Remove(value);
        // Removing the last listener removes the component under the default.
        if (removeComponentWhenEmpty && listeners.Count == 0)
        {
            RemoveUnlockedListener();
        }
        else
        {
            ReplaceUnlockedListener(listeners);
        }
    }

    /// <summary>
    /// Holds a HashSet of ints by reference. Adding ids to that set changes this component without
    /// raising an event.
    /// </summary>
    public Zalvevex.Inventory.Skins.UnlockedSkinCacheComponent unlockedSkinCache { get { return (Zalvevex.Inventory.Skins.UnlockedSkinCacheComponent)GetComponent(MetaComponentsLookup.UnlockedSkinCache); } }
    public bool hasUnlockedSkinCache { get { return HasComponent(MetaComponentsLookup.UnlockedSkinCache); } }

    public void AddUnlockedSkinCache(System.Collections.Generic.HashSet<int> newValue)
    {
        var index = MetaComponentsLookup.UnlockedSkinCache;
        var component = (Zalvevex.Inventory.Skins.UnlockedSkinCacheComponent)CreateComponent(index, typeof(Zalvevex.Inventory.Skins.UnlockedSkinCacheComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Passing the set already stored re-sets it, which announces edits made in place.
    /// </summary>
    public void ReplaceUnlockedSkinCache(System.Collections.Generic.HashSet<int> newValue)
    {
        var index = MetaComponentsLookup.UnlockedSkinCache;
        var component = (Zalvevex.Inventory.Skins.UnlockedSkinCacheComponent)CreateComponent(index, typeof(Zalvevex.Inventory.Skins.UnlockedSkinCacheComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveUnlockedSkinCache()
    {
        RemoveComponent(MetaComponentsLookup.UnlockedSkinCache);
    }

    /// <summary>
    /// Bool held in a component; absence and false are distinct states.
    /// </summary>
    public Zalvevex.Revive.UsedAdReviveComponent usedAdRevive { get { return (Zalvevex.Revive.UsedAdReviveComponent)GetComponent(MetaComponentsLookup.UsedAdRevive); } }
    public bool hasUsedAdRevive { get { return HasComponent(MetaComponentsLookup.UsedAdRevive); } }

    public void AddUsedAdRevive(bool newValue)
    {
        var index = MetaComponentsLookup.UsedAdRevive;
        var component = (Zalvevex.Revive.UsedAdReviveComponent)CreateComponent(index, typeof(Zalvevex.Revive.UsedAdReviveComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceUsedAdRevive(bool newValue)
    {
        var index = MetaComponentsLookup.UsedAdRevive;
        var component = (Zalvevex.Revive.UsedAdReviveComponent)CreateComponent(index, typeof(Zalvevex.Revive.UsedAdReviveComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveUsedAdRevive()
    {
        RemoveComponent(MetaComponentsLookup.UsedAdRevive);
    }

    /// <summary>
    /// Bool held in a component, in a slot separate from usedAdRevive.
    /// </summary>
    public Zalvevex.Revive.UsedFreeReviveComponent usedFreeRevive { get { return (Zalvevex.Revive.UsedFreeReviveComponent)GetComponent(MetaComponentsLookup.UsedFreeRevive); } }
    public bool hasUsedFreeRevive { get { return HasComponent(MetaComponentsLookup.UsedFreeRevive); } }

    public void AddUsedFreeRevive(bool newValue)
    {
        var index = MetaComponentsLookup.UsedFreeRevive;
        var component = (Zalvevex.Revive.UsedFreeReviveComponent)CreateComponent(index, typeof(Zalvevex.Revive.UsedFreeReviveComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceUsedFreeRevive(bool newValue)
    {
        var index = MetaComponentsLookup.UsedFreeRevive;
        var component = (Zalvevex.Revive.UsedFreeReviveComponent)CreateComponent(index, typeof(Zalvevex.Revive.UsedFreeReviveComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveUsedFreeRevive()
    {
        RemoveComponent(MetaComponentsLookup.UsedFreeRevive);
    }

    /// <summary>
    /// Holds a float rather than a bool, unlike the other used-revive components.
    /// </summary>
    public Zalvevex.Revive.UsedGoldReviveComponent usedGoldRevive { get { return (Zalvevex.Revive.UsedGoldReviveComponent)GetComponent(MetaComponentsLookup.UsedGoldRevive); } }
    public bool hasUsedGoldRevive { get { return HasComponent(MetaComponentsLookup.UsedGoldRevive); } }

    public void AddUsedGoldRevive(float newValue)
    {
        var index = MetaComponentsLookup.UsedGoldRevive;
        var component = (Zalvevex.Revive.UsedGoldReviveComponent)CreateComponent(index, typeof(Zalvevex.Revive.UsedGoldReviveComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceUsedGoldRevive(float newValue)
    {
        var index = MetaComponentsLookup.UsedGoldRevive;
        var component = (Zalvevex.Revive.UsedGoldReviveComponent)CreateComponent(index, typeof(Zalvevex.Revive.UsedGoldReviveComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveUsedGoldRevive()
    {
        RemoveComponent(MetaComponentsLookup.UsedGoldRevive);
    }

    /// <summary>
    /// String id, stored as given with no format check.
    /// </summary>
    public Zalvevex.User.UserIdComponent userId { get { return (Zalvevex.User.UserIdComponent)GetComponent(MetaComponentsLookup.UserId); } }
    public bool hasUserId { get { return HasComponent(MetaComponentsLookup.UserId); } }

    public void AddUserId(string newValue)
    {
        var index = MetaComponentsLookup.UserId;
        var component = (Zalvevex.User.UserIdComponent)CreateComponent(index, typeof(Zalvevex.User.UserIdComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceUserId(string newValue)
    {
        var index = MetaComponentsLookup.UserId;
        var component = (Zalvevex.User.UserIdComponent)CreateComponent(index, typeof(Zalvevex.User.UserIdComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveUserId()
    {
        RemoveComponent(MetaComponentsLookup.UserId);
    }

    /// <summary>
    /// Dictionary from ScriptableObject to a list of Vector3, held by reference. Edits to the inner
    /// lists are not announced.
    /// </summary>
    public Zalvevex.Board.ZoneIntervalSpawnConditionComponent zoneIntervalSpawnCondition { get { return (Zalvevex.Board.ZoneIntervalSpawnConditionComponent)GetComponent(MetaComponentsLookup.ZoneIntervalSpawnCondition); } }
    public bool hasZoneIntervalSpawnCondition { get { return HasComponent(MetaComponentsLookup.ZoneIntervalSpawnCondition); } }

    public void AddZoneIntervalSpawnCondition(System.Collections.Generic.Dictionary<UnityEngine.ScriptableObject, System.Collections.Generic.List<UnityEngine.Vector3>> newValues)
    {
        var index = MetaComponentsLookup.ZoneIntervalSpawnCondition;
        var component = (Zalvevex.Board.ZoneIntervalSpawnConditionComponent)CreateComponent(index, typeof(Zalvevex.Board.ZoneIntervalSpawnConditionComponent));
        component.values = newValues;
        AddComponent(index, component);
    }

    /// <summary>
    /// Passing the same dictionary re-sets it and raises a replace event.
    /// </summary>
    public void ReplaceZoneIntervalSpawnCondition(System.Collections.Generic.Dictionary<UnityEngine.ScriptableObject, System.Collections.Generic.List<UnityEngine.Vector3>> newValues)
    {
        var index = MetaComponentsLookup.ZoneIntervalSpawnCondition;
        var component = (Zalvevex.Board.ZoneIntervalSpawnConditionComponent)CreateComponent(index, typeof(Zalvevex.Board.ZoneIntervalSpawnConditionComponent));
        component.values = newValues;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Throws when no zone condition is attached.
    /// </summary>
    public void RemoveZoneIntervalSpawnCondition()
    {
        RemoveComponent(MetaComponentsLookup.ZoneIntervalSpawnCondition);
    }
}
