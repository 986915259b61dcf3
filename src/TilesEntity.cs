/*
 * Gives tile entities typed access to their components, with one block of members per component
 * kind, each keyed by a fixed slot index from TilesComponentsLookup. Value components get a
 * getter, a has-check and Add, Replace and Remove methods that build a component, fill its fields
 * from the arguments and pass it to the base Entitas.Entity. Flag components are exposed as a
 * single bool property that adds or removes a field-less marker, reusing pooled instances or one
 * shared static instance. No state lives in this class apart from those static marker instances;
 * everything else is held by the base entity's component array and per-index pools. Callers should
 * check the matching has-property before reading a getter, use Add only when the component is
 * absent, and use Replace when it may already be present.
 */
using System.Collections.Generic;
using Entitas;
using Zalvevex;
using UnityEngine;

/// <summary>
/// A sealed entity type for the tiles context, derived from Entitas.Entity so that component
/// storage, pooling and change events come from the base class. Each member below addresses a
/// component only through its TilesComponentsLookup index, so a component type read from the wrong
/// index would fail its cast. The interfaces listed let code written against those shared entity
/// interfaces handle a tile entity without knowing its concrete type.
/// </summary>
public sealed class TilesEntity : Entitas.Entity, IActorEntity, IBiomeEntity, IChildrenEntity, IColorAlignmentEntity, ICyclesTimerEntity, IDamageTypeEntity, IDestroyEntity, IParentEntity, IPositionEntity, IPrefabEntity, IRotationEntity, IScaleEntity, ITileCoordsEntity, ITimerEntity, ITrapEntity, ITrapIdEntity
{
    /// <summary>
    /// Fallback marker instance for the Accesible flag, used only when that index's component pool
    /// is empty. Because it is static, every entity that sets the flag while the pool is empty
    /// holds this same object, so the flag is meant to carry meaning only by being present.
    /// </summary>
    private static readonly Zalvevex.Board.AccesibleComponent accesibleComponent = new Zalvevex.Board.AccesibleComponent();

    /// <summary>
    /// Flag property: true means the Accesible component is attached. Reading it is just a presence
    /// test, so it never allocates; setting it adds or removes the marker as needed.
    /// </summary>
    public bool isAccesible
    {
        get { return HasComponent(TilesComponentsLookup.Accesible); }
        set
        {
            // Comparing with the current state turns repeated sets into no-ops: setting true on an
            // entity that already has the flag does not call AddComponent a second time, and
            // setting false on one without it does not try to remove a missing component.
            if (value != isAccesible)
            {
                var index = TilesComponentsLookup.Accesible;
                if (value)
                {
                    // Reuses a marker from this index's pool when one is available. Entitas pushes
                    // a removed component into the pool for its index, so a marker taken off one
                    // entity can be popped here for another.
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : accesibleComponent;

                    // Trace: with the flag absent and an empty pool, setting true takes the shared
                    // static instance and attaches it. Setting false later removes it, which puts
                    // that instance into the pool, and the next entity that sets the flag pops it
                    // from there.
                    AddComponent(index, component);
                }
                else
                {
                    // Only reached when the flag is currently set, because of the guard above, so
                    // the component being removed is known to exist.
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// The getter only casts whatever sits at the Actor index and does no presence check of its
    /// own; test hasActor first.
    /// </summary>
    public ActorComponent actor { get { return (ActorComponent)GetComponent(TilesComponentsLookup.Actor); } }
    public bool hasActor { get { return HasComponent(TilesComponentsLookup.Actor); } }

    /// <summary>
    /// Attaches a new Actor component holding the given instance. Add expects the component to be
    /// absent; to overwrite an existing one use ReplaceActor. The instance is stored as a
    /// reference, so the component and the caller share the same IActor object.
    /// </summary>
    public void AddActor(IActor newInstance)
    {
        var index = TilesComponentsLookup.Actor;
        // CreateComponent may hand back a recycled component from the Actor pool rather than a new
        // one; the next line overwrites its instance field, so the previous owner's actor does not
        // carry over.
        var component = (ActorComponent)CreateComponent(index, typeof(ActorComponent));
        component.instance = newInstance;
        AddComponent(index, component);
    }

    /// <summary>
    /// Builds a fresh component instead of editing the current one, so the change goes through
    /// ReplaceComponent and observers of replacement events see it. Assigning actor.instance
    /// directly would change the value without raising any event. ReplaceComponent also works when
    /// no Actor is attached yet.
    /// </summary>
    public void ReplaceActor(IActor newInstance)
    {
        var index = TilesComponentsLookup.Actor;
        var component = (ActorComponent)CreateComponent(index, typeof(ActorComponent));
        component.instance = newInstance;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Removal hands the component back to the Actor pool, so keep no reference to it afterwards: a
    /// later CreateComponent on another entity may reuse and overwrite it.
    /// </summary>
    public void RemoveActor()
    {
        RemoveComponent(TilesComponentsLookup.Actor);
    }

    /// <summary>
    /// Read biome only after checking hasBiome; the cast is made on whatever is stored at the Biome
    /// index.
    /// </summary>
    public Zalvevex.Board.BiomeComponent biome { get { return (Zalvevex.Board.BiomeComponent)GetComponent(TilesComponentsLookup.Biome); } }
    public bool hasBiome { get { return HasComponent(TilesComponentsLookup.Biome); } }

    /// <summary>
    /// Stores the given Biome value in a newly created or recycled BiomeComponent and attaches it.
    /// Call ReplaceBiome instead when the entity may already have a biome.
    /// </summary>
    public void AddBiome(Zalvevex.Board.Biome newValue)
    {
        var index = TilesComponentsLookup.Biome;
        var component = (Zalvevex.Board.BiomeComponent)CreateComponent(index, typeof(Zalvevex.Board.BiomeComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Swaps in a new component carrying the new value rather than changing the old one, so
    /// anything listening for replacement on this index is notified. The old component returns to
    /// the pool.
    /// </summary>
    public void ReplaceBiome(Zalvevex.Board.Biome newValue)
    {
        var index = TilesComponentsLookup.Biome;
        var component = (Zalvevex.Board.BiomeComponent)CreateComponent(index, typeof(Zalvevex.Board.BiomeComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBiome()
    {
        RemoveComponent(TilesComponentsLookup.Biome);
    }

    /// <summary>
    /// Read children only after hasChildren; the getter returns the component itself, and its list
    /// is the same object that was passed in when it was added.
    /// </summary>
    public Zalvevex.Actor.ChildrenComponent children { get { return (Zalvevex.Actor.ChildrenComponent)GetComponent(TilesComponentsLookup.Children); } }
    public bool hasChildren { get { return HasComponent(TilesComponentsLookup.Children); } }

    /// <summary>
    /// The list is stored by reference, not copied. Adding to or removing from the caller's list
    /// afterwards changes the component's contents directly, without a replace, so no component
    /// event is raised for those edits.
    /// </summary>
    public void AddChildren(List<IEntity> newList)
    {
        var index = TilesComponentsLookup.Children;
        var component = (Zalvevex.Actor.ChildrenComponent)CreateComponent(index, typeof(Zalvevex.Actor.ChildrenComponent));
        component.list = newList;
        AddComponent(index, component);
    }

    /// <summary>
    /// To make a change to the children visible as a component replacement, pass the list here;
    /// passing the same list object again still creates a fresh component and goes through
    /// ReplaceComponent.
    /// </summary>
    public void ReplaceChildren(List<IEntity> newList)
    {
        var index = TilesComponentsLookup.Children;
        var component = (Zalvevex.Actor.ChildrenComponent)CreateComponent(index, typeof(Zalvevex.Actor.ChildrenComponent));
        component.list = newList;
        ReplaceComponent(index, component);
    }

    public void RemoveChildren()
    {
        RemoveComponent(TilesComponentsLookup.Children);
    }

    /// <summary>
    /// The colorAlignment getter returns the component; its int is under value. No range is
    /// enforced here, so any int, including zero or negative, is stored unchanged.
    /// </summary>
    public Zalvevex.Combat.ColorAlignmentComponent colorAlignment { get { return (Zalvevex.Combat.ColorAlignmentComponent)GetComponent(TilesComponentsLookup.ColorAlignment); } }
    public bool hasColorAlignment { get { return HasComponent(TilesComponentsLookup.ColorAlignment); } }

    /// <summary>
    /// Attaches a ColorAlignment component with the given int. Add expects the component to be
    /// absent on this entity.
    /// </summary>
    public void AddColorAlignment(int newValue)
    {
        var index = TilesComponentsLookup.ColorAlignment;
        var component = (Zalvevex.Combat.ColorAlignmentComponent)CreateComponent(index, typeof(Zalvevex.Combat.ColorAlignmentComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Creates a new component with the int and replaces the current one, so the swap is reported
    /// as a replacement rather than happening silently.
    /// </summary>
    public void ReplaceColorAlignment(int newValue)
    {
        var index = TilesComponentsLookup.ColorAlignment;
        var component = (Zalvevex.Combat.ColorAlignmentComponent)CreateComponent(index, typeof(Zalvevex.Combat.ColorAlignmentComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveColorAlignment()
    {
        RemoveComponent(TilesComponentsLookup.ColorAlignment);
    }

    /// <summary>
    /// cyclesTimer holds an int count under cyclesLeft; check hasCyclesTimer before reading it.
    /// </summary>
    public Zalvevex.Timer.CyclesTimerComponent cyclesTimer { get { return (Zalvevex.Timer.CyclesTimerComponent)GetComponent(TilesComponentsLookup.CyclesTimer); } }
    public bool hasCyclesTimer { get { return HasComponent(TilesComponentsLookup.CyclesTimer); } }

    /// <summary>
    /// Stores newCyclesLeft as given; this method does no clamping, so AddCyclesTimer(0) or a
    /// negative count is attached exactly as passed, and any counting down is left to the code that
    /// reads the component.
    /// </summary>
    public void AddCyclesTimer(int newCyclesLeft)
    {
        var index = TilesComponentsLookup.CyclesTimer;
        var component = (Zalvevex.Timer.CyclesTimerComponent)CreateComponent(index, typeof(Zalvevex.Timer.CyclesTimerComponent));
        component.cyclesLeft = newCyclesLeft;
        AddComponent(index, component);
    }

    /// <summary>
    /// Use this to write a new count, for example going from 3 to 2: a fresh component with
    /// cyclesLeft 2 replaces the one holding 3, and the old one goes back to the pool.
    /// </summary>
    public void ReplaceCyclesTimer(int newCyclesLeft)
    {
        var index = TilesComponentsLookup.CyclesTimer;
        var component = (Zalvevex.Timer.CyclesTimerComponent)CreateComponent(index, typeof(Zalvevex.Timer.CyclesTimerComponent));
        component.cyclesLeft = newCyclesLeft;
        ReplaceComponent(index, component);
    }

    public void RemoveCyclesTimer()
    {
        RemoveComponent(TilesComponentsLookup.CyclesTimer);
    }

    /// <summary>
    /// cycleTrapTile wraps a CycleTrapTile instance under instance; check hasCycleTrapTile first,
    /// as the getter only casts.
    /// </summary>
    public Zalvevex.Traps.CycleTrapTileComponent cycleTrapTile { get { return (Zalvevex.Traps.CycleTrapTileComponent)GetComponent(TilesComponentsLookup.CycleTrapTile); } }
    public bool hasCycleTrapTile { get { return HasComponent(TilesComponentsLookup.CycleTrapTile); } }

    /// <summary>
    /// The CycleTrapTile object is stored by reference, so changes made to that object later are
    /// seen through this component without any replace.
    /// </summary>
    public void AddCycleTrapTile(Zalvevex.Traps.CycleTrapTile newInstance)
    {
        var index = TilesComponentsLookup.CycleTrapTile;
        var component = (Zalvevex.Traps.CycleTrapTileComponent)CreateComponent(index, typeof(Zalvevex.Traps.CycleTrapTileComponent));
        component.instance = newInstance;
        AddComponent(index, component);
    }

    public void ReplaceCycleTrapTile(Zalvevex.Traps.CycleTrapTile newInstance)
    {
        var index = TilesComponentsLookup.CycleTrapTile;
        var component = (Zalvevex.Traps.CycleTrapTileComponent)CreateComponent(index, typeof(Zalvevex.Traps.CycleTrapTileComponent));
        component.instance = newInstance;
        ReplaceComponent(index, component);
    }

    public void RemoveCycleTrapTile()
    {
        RemoveComponent(TilesComponentsLookup.CycleTrapTile);
    }

    public Zalvevex.Traps.CycleTrapTypeComponent cycleTrapType { get { return (Zalvevex.Traps.CycleTrapTypeComponent)GetComponent(TilesComponentsLookup.CycleTrapType); } }
    public bool hasCycleTrapType { get { return HasComponent(TilesComponentsLookup.CycleTrapType); } }

    /// <summary>
    /// Stores a TrapType value, the type nested in CycleTrapTile, in the type field of a
    /// CycleTrapType component. This sits at its own index, separate from the CycleTrapTile
    /// component above, so the two can be added and removed independently.
    /// </summary>
    public void AddCycleTrapType(Zalvevex.Traps.CycleTrapTile.TrapType newType)
    {
        var index = TilesComponentsLookup.CycleTrapType;
        var component = (Zalvevex.Traps.CycleTrapTypeComponent)CreateComponent(index, typeof(Zalvevex.Traps.CycleTrapTypeComponent));
        component.type = newType;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replacing with a new component rather than assigning cycleTrapType.type keeps the change
    /// visible to replacement observers.
    /// </summary>
    public void ReplaceCycleTrapType(Zalvevex.Traps.CycleTrapTile.TrapType newType)
    {
        var index = TilesComponentsLookup.CycleTrapType;
        var component = (Zalvevex.Traps.CycleTrapTypeComponent)CreateComponent(index, typeof(Zalvevex.Traps.CycleTrapTypeComponent));
        component.type = newType;
        ReplaceComponent(index, component);
    }

    public void RemoveCycleTrapType()
    {
        RemoveComponent(TilesComponentsLookup.CycleTrapType);
    }

    /// <summary>
    /// damageType returns the component carrying a DamageType under value; guard reads with
    /// hasDamageType.
    /// </summary>
    public Zalvevex.Combat.DamageTypeComponent damageType { get { return (Zalvevex.Combat.DamageTypeComponent)GetComponent(TilesComponentsLookup.DamageType); } }
    public bool hasDamageType { get { return HasComponent(TilesComponentsLookup.DamageType); } }

    /// <summary>
    /// Attaches the given DamageType. Adding when the component is already present is rejected by
    /// the base entity, so use ReplaceDamageType for a second assignment.
    /// </summary>
    public void AddDamageType(Zalvevex.Combat.DamageType newValue)
    {
        var index = TilesComponentsLookup.DamageType;
        var component = (Zalvevex.Combat.DamageTypeComponent)CreateComponent(index, typeof(Zalvevex.Combat.DamageTypeComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceDamageType(Zalvevex.Combat.DamageType newValue)
    {
        var index = TilesComponentsLookup.DamageType;
        var component = (Zalvevex.Combat.DamageTypeComponent)CreateComponent(index, typeof(Zalvevex.Combat.DamageTypeComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveDamageType()
    {
        RemoveComponent(TilesComponentsLookup.DamageType);
    }

    /// <summary>
    /// Shared fallback marker for the Deadly flag, used like the other static markers only when the
    /// Deadly pool is empty.
    /// </summary>
    private static readonly Zalvevex.Board.DeadlyComponent deadlyComponent = new Zalvevex.Board.DeadlyComponent();

    /// <summary>
    /// True exactly when the Deadly component is attached; the setter follows the same
    /// add-or-remove steps as isAccesible.
    /// </summary>
    public bool isDeadly
    {
        get { return HasComponent(TilesComponentsLookup.Deadly); }
        set
        {
            // The state check keeps a second true or a false on an entity without the flag from
            // reaching AddComponent or RemoveComponent.
            if (value != isDeadly)
            {
                var index = TilesComponentsLookup.Deadly;
                if (value)
                {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : deadlyComponent;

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
    /// Shared fallback marker for the Destroy slot, handed out when its pool is empty.
    /// </summary>
    private static readonly Zalvevex.DestroyComponent destroyComponent = new Zalvevex.DestroyComponent();

    /// <summary>
    /// Same flag pattern as the is-properties, exposed under the name flagDestroy. Setting it true
    /// attaches the Destroy marker; the property itself destroys nothing, it only changes which
    /// components the entity has.
    /// </summary>
    public bool flagDestroy
    {
        get { return HasComponent(TilesComponentsLookup.Destroy); }
        set
        {
            // Setting flagDestroy true twice in a row changes nothing the second time, because the
            // guard sees the marker already attached.
            if (value != flagDestroy)
            {
                var index = TilesComponentsLookup.Destroy;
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
    /// destructibleType wraps a BasicDestructible under instance; read it only when
    /// hasDestructibleType is true.
    /// </summary>
    public Zalvevex.Board.DestructibleTypeComponent destructibleType { get { return (Zalvevex.Board.DestructibleTypeComponent)GetComponent(TilesComponentsLookup.DestructibleType); } }
    public bool hasDestructibleType { get { return HasComponent(TilesComponentsLookup.DestructibleType); } }

    /// <summary>
    /// The BasicDestructible reference is stored as is, so the entity and the caller share the
    /// object.
    /// </summary>
    public void AddDestructibleType(Zalvevex.Board.BasicDestructible newInstance)
    {
        var index = TilesComponentsLookup.DestructibleType;
        var component = (Zalvevex.Board.DestructibleTypeComponent)CreateComponent(index, typeof(Zalvevex.Board.DestructibleTypeComponent));
        component.instance = newInstance;
        AddComponent(index, component);
    }

    public void ReplaceDestructibleType(Zalvevex.Board.BasicDestructible newInstance)
    {
        var index = TilesComponentsLookup.DestructibleType;
        var component = (Zalvevex.Board.DestructibleTypeComponent)CreateComponent(index, typeof(Zalvevex.Board.DestructibleTypeComponent));
        component.instance = newInstance;
        ReplaceComponent(index, component);
    }

    public void RemoveDestructibleType()
    {
        RemoveComponent(TilesComponentsLookup.DestructibleType);
    }

    /// <summary>
    /// Shared fallback marker for the DontSpawn flag, used only when the pool for that index has
    /// nothing to pop.
    /// </summary>
    private static readonly Zalvevex.Board.DontSpawnComponent dontSpawnComponent = new Zalvevex.Board.DontSpawnComponent();

    /// <summary>
    /// Flag named flagDontSpawn; true means the DontSpawn marker is present. Setting follows the
    /// guarded add-or-remove sequence shown for isAccesible.
    /// </summary>
    public bool flagDontSpawn
    {
        get { return HasComponent(TilesComponentsLookup.DontSpawn); }
        set
        {
            if (value != flagDontSpawn)
            {
                var index = TilesComponentsLookup.DontSpawn;
                if (value)
                {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : dontSpawnComponent;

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
    /// This component type is named without a namespace prefix, so it resolves through the global
    /// scope or one of the using directives at the top. The getter casts the component at the
    /// EndingLineDistanceModificator index.
    /// </summary>
    public EndingLineDistanceModificatorComponent endingLineDistanceModificator { get { return (EndingLineDistanceModificatorComponent)GetComponent(TilesComponentsLookup.EndingLineDistanceModificator); } }
    public bool hasEndingLineDistanceModificator { get { return HasComponent(TilesComponentsLookup.EndingLineDistanceModificator); } }

    /// <summary>
    /// Stores an int modifier under value with no range check, so zero and negative numbers are
    /// kept as passed.
    /// </summary>
    public void AddEndingLineDistanceModificator(int newValue)
    {
        var index = TilesComponentsLookup.EndingLineDistanceModificator;
        var component = (EndingLineDistanceModificatorComponent)CreateComponent(index, typeof(EndingLineDistanceModificatorComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replace with a fresh component so observers of this index see the change; the previous
    /// component is returned to the pool.
    /// </summary>
    public void ReplaceEndingLineDistanceModificator(int newValue)
    {
        var index = TilesComponentsLookup.EndingLineDistanceModificator;
        var component = (EndingLineDistanceModificatorComponent)CreateComponent(index, typeof(EndingLineDistanceModificatorComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveEndingLineDistanceModificator()
    {
        RemoveComponent(TilesComponentsLookup.EndingLineDistanceModificator);
    }

    /// <summary>
    /// endingLinePhase exposes the stored startingTilePosition; check hasEndingLinePhase before
    /// reading.
    /// </summary>
    public Cyririx.Tiles.EndingLinePhaseComponent endingLinePhase { get { return (Cyririx.Tiles.EndingLinePhaseComponent)GetComponent(TilesComponentsLookup.EndingLinePhase); } }
    public bool hasEndingLinePhase { get { return HasComponent(TilesComponentsLookup.EndingLinePhase); } }

    /// <summary>
    /// This component type lives in the Cyririx.Tiles namespace, not Zalvevex; the spelling must
    /// match for the cast to compile. The position is a Vector3 copied by value.
    /// </summary>
    public void AddEndingLinePhase(Vector3 newStartingTilePosition)
    {
        var index = TilesComponentsLookup.EndingLinePhase;
        var component = (Cyririx.Tiles.EndingLinePhaseComponent)CreateComponent(index, typeof(Cyririx.Tiles.EndingLinePhaseComponent));
        component.startingTilePosition = newStartingTilePosition;
        AddComponent(index, component);
    }

    /// <summary>
    /// Passes a new Vector3 through a fresh component and ReplaceComponent; because the position is
    /// copied in, changing the caller's variable later does not change the stored position.
    /// </summary>
    public void ReplaceEndingLinePhase(Vector3 newStartingTilePosition)
    {
        var index = TilesComponentsLookup.EndingLinePhase;
        var component = (Cyririx.Tiles.EndingLinePhaseComponent)CreateComponent(index, typeof(Cyririx.Tiles.EndingLinePhaseComponent));
        component.startingTilePosition = newStartingTilePosition;
        ReplaceComponent(index, component);
    }

    public void RemoveEndingLinePhase()
    {
        RemoveComponent(TilesComponentsLookup.EndingLinePhase);
    }

    /// <summary>
    /// Shared fallback marker for the EndOfLevel flag.
    /// </summary>
    private static readonly Zalvevex.Board.EndOfLevelComponent endOfLevelComponent = new Zalvevex.Board.EndOfLevelComponent();

    /// <summary>
    /// True when the EndOfLevel marker is attached. The setter's guard makes repeated identical
    /// sets harmless.
    /// </summary>
    public bool isEndOfLevel
    {
        get { return HasComponent(TilesComponentsLookup.EndOfLevel); }
        set
        {
            if (value != isEndOfLevel)
            {
                var index = TilesComponentsLookup.EndOfLevel;
                if (value)
                {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : endOfLevelComponent;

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
    /// Shared fallback marker for the Falling flag, used only while its pool is empty.
    /// </summary>
    private static readonly Zalvevex.Board.FallingComponent fallingComponent = new Zalvevex.Board.FallingComponent();

    /// <summary>
    /// Presence flag for Falling; setting false removes the marker and returns it to the pool for
    /// the Falling index.
    /// </summary>
    public bool isFalling
    {
        get { return HasComponent(TilesComponentsLookup.Falling); }
        set
        {
            if (value != isFalling)
            {
                var index = TilesComponentsLookup.Falling;
                if (value)
                {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : fallingComponent;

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
    /// Shared fallback marker for the ForcedSafe flag.
    /// </summary>
    private static readonly Zalvevex.Board.ForcedSafeComponent forcedSafeComponent = new Zalvevex.Board.ForcedSafeComponent();

    /// <summary>
    /// True when ForcedSafe is attached. Like every flag here, toggling goes through AddComponent
    /// or RemoveComponent, so each real change raises the base entity's component events.
    /// </summary>
    public bool isForcedSafe
    {
        get { return HasComponent(TilesComponentsLookup.ForcedSafe); }
        set
        {
            if (value != isForcedSafe)
            {
                var index = TilesComponentsLookup.ForcedSafe;
                if (value)
                {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : forcedSafeComponent;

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
    /// height returns the component with a float under value; read only after hasHeight.
    /// </summary>
    public Zalvevex.Board.HeightComponent height { get { return (Zalvevex.Board.HeightComponent)GetComponent(TilesComponentsLookup.Height); } }
    public bool hasHeight { get { return HasComponent(TilesComponentsLookup.Height); } }

    /// <summary>
    /// Stores the float as given; no clamping here, so zero, negative or NaN values reach the
    /// component unchanged.
    /// </summary>
    public void AddHeight(float newValue)
    {
        var index = TilesComponentsLookup.Height;
        var component = (Zalvevex.Board.HeightComponent)CreateComponent(index, typeof(Zalvevex.Board.HeightComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// To change a height, say from 1.5 to 2.0, call this instead of setting height.value: a new
    /// component with 2.0 replaces the old one and the change is reported.
    /// </summary>
    public void ReplaceHeight(float newValue)
    {
        var index = TilesComponentsLookup.Height;
        var component = (Zalvevex.Board.HeightComponent)CreateComponent(index, typeof(Zalvevex.Board.HeightComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveHeight()
    {
        RemoveComponent(TilesComponentsLookup.Height);
    }

    /// <summary>
    /// lastFallingRow carries an int row number under number; guard with hasLastFallingRow.
    /// </summary>
    public Zalvevex.Board.LastFallingRowComponent lastFallingRow { get { return (Zalvevex.Board.LastFallingRowComponent)GetComponent(TilesComponentsLookup.LastFallingRow); } }
    public bool hasLastFallingRow { get { return HasComponent(TilesComponentsLookup.LastFallingRow); } }

    /// <summary>
    /// Stores newNumber unchanged; no check ties it to the rows actually on the board.
    /// </summary>
    public void AddLastFallingRow(int newNumber)
    {
        var index = TilesComponentsLookup.LastFallingRow;
        var component = (Zalvevex.Board.LastFallingRowComponent)CreateComponent(index, typeof(Zalvevex.Board.LastFallingRowComponent));
        component.number = newNumber;
        AddComponent(index, component);
    }

    public void ReplaceLastFallingRow(int newNumber)
    {
        var index = TilesComponentsLookup.LastFallingRow;
        var component = (Zalvevex.Board.LastFallingRowComponent)CreateComponent(index, typeof(Zalvevex.Board.LastFallingRowComponent));
        component.number = newNumber;
        ReplaceComponent(index, component);
    }

    public void RemoveLastFallingRow()
    {
        RemoveComponent(TilesComponentsLookup.LastFallingRow);
    }

    /// <summary>
    /// parent returns a component with two fields, entity and parentDestroyedStrategy; check
    /// hasParent first.
    /// </summary>
    public Zalvevex.Actor.ParentComponent parent { get { return (Zalvevex.Actor.ParentComponent)GetComponent(TilesComponentsLookup.Parent); } }
    public bool hasParent { get { return HasComponent(TilesComponentsLookup.Parent); } }

    /// <summary>
    /// Both fields are written before the component is attached, so the base entity's add event
    /// never sees a half-filled component. The parent entity is held by reference.
    /// </summary>
    public void AddParent(IEntity newEntity, Zalvevex.Actor.ParentDestroyedStrategy newParentDestroyedStrategy)
    {
        var index = TilesComponentsLookup.Parent;
        var component = (Zalvevex.Actor.ParentComponent)CreateComponent(index, typeof(Zalvevex.Actor.ParentComponent));
        component.entity = newEntity;
        component.parentDestroyedStrategy = newParentDestroyedStrategy;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces both fields together with one new component; to change only the strategy, pass the
    /// current entity again along with the new strategy.
    /// </summary>
    public void ReplaceParent(IEntity newEntity, Zalvevex.Actor.ParentDestroyedStrategy newParentDestroyedStrategy)
    {
        var index = TilesComponentsLookup.Parent;
        var component = (Zalvevex.Actor.ParentComponent)CreateComponent(index, typeof(Zalvevex.Actor.ParentComponent));
        component.entity = newEntity;
        component.parentDestroyedStrategy = newParentDestroyedStrategy;
        ReplaceComponent(index, component);
    }

    public void RemoveParent()
    {
        RemoveComponent(TilesComponentsLookup.Parent);
    }

    /// <summary>
    /// position holds a Vector3 under value; read it only when hasPosition is true.
    /// </summary>
    public Zalvevex.PositionComponent position { get { return (Zalvevex.PositionComponent)GetComponent(TilesComponentsLookup.Position); } }
    public bool hasPosition { get { return HasComponent(TilesComponentsLookup.Position); } }

    /// <summary>
    /// Vector3 is a struct, so the component keeps its own copy; later changes to the caller's
    /// variable do not move the entity.
    /// </summary>
    public void AddPosition(Vector3 newValue)
    {
        var index = TilesComponentsLookup.Position;
        var component = (Zalvevex.PositionComponent)CreateComponent(index, typeof(Zalvevex.PositionComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Trace: an entity at (0, 0, 0) given ReplacePosition(new Vector3(1, 0, 2)) gets a new
    /// component with value (1, 0, 2); the old component goes back to the pool and a replacement is
    /// reported for the Position index.
    /// </summary>
    public void ReplacePosition(Vector3 newValue)
    {
        var index = TilesComponentsLookup.Position;
        var component = (Zalvevex.PositionComponent)CreateComponent(index, typeof(Zalvevex.PositionComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemovePosition()
    {
        RemoveComponent(TilesComponentsLookup.Position);
    }

    /// <summary>
    /// prefab returns the component whose value is a GameObject reference; check hasPrefab before
    /// use.
    /// </summary>
    public Zalvevex.PrefabComponent prefab { get { return (Zalvevex.PrefabComponent)GetComponent(TilesComponentsLookup.Prefab); } }
    public bool hasPrefab { get { return HasComponent(TilesComponentsLookup.Prefab); } }

    /// <summary>
    /// Stores the GameObject reference as is; no null check is done here, so a null reference would
    /// be stored.
    /// </summary>
    public void AddPrefab(GameObject newValue)
    {
        var index = TilesComponentsLookup.Prefab;
        var component = (Zalvevex.PrefabComponent)CreateComponent(index, typeof(Zalvevex.PrefabComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplacePrefab(GameObject newValue)
    {
        var index = TilesComponentsLookup.Prefab;
        var component = (Zalvevex.PrefabComponent)CreateComponent(index, typeof(Zalvevex.PrefabComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemovePrefab()
    {
        RemoveComponent(TilesComponentsLookup.Prefab);
    }

    /// <summary>
    /// projectileTrap exposes a ProjectileTrapTile under trapTile; guard reads with
    /// hasProjectileTrap.
    /// </summary>
    public Zalvevex.Traps.ProjectileTrapComponent projectileTrap { get { return (Zalvevex.Traps.ProjectileTrapComponent)GetComponent(TilesComponentsLookup.ProjectileTrap); } }
    public bool hasProjectileTrap { get { return HasComponent(TilesComponentsLookup.ProjectileTrap); } }

    /// <summary>
    /// The trapTile is stored by reference, so the component and whoever built the
    /// ProjectileTrapTile share one object.
    /// </summary>
    public void AddProjectileTrap(Zalvevex.Traps.ProjectileTrapTile newTrapTile)
    {
        var index = TilesComponentsLookup.ProjectileTrap;
        var component = (Zalvevex.Traps.ProjectileTrapComponent)CreateComponent(index, typeof(Zalvevex.Traps.ProjectileTrapComponent));
        component.trapTile = newTrapTile;
        AddComponent(index, component);
    }

    public void ReplaceProjectileTrap(Zalvevex.Traps.ProjectileTrapTile newTrapTile)
    {
        var index = TilesComponentsLookup.ProjectileTrap;
        var component = (Zalvevex.Traps.ProjectileTrapComponent)CreateComponent(index, typeof(Zalvevex.Traps.ProjectileTrapComponent));
        component.trapTile = newTrapTile;
        ReplaceComponent(index, component);
    }

    public void RemoveProjectileTrap()
    {
        RemoveComponent(TilesComponentsLookup.ProjectileTrap);
    }

    /// <summary>
    /// randomizedWeight holds a float under value; read only after hasRandomizedWeight.
    /// </summary>
    public Zalvevex.Board.RandomizedWeightComponent randomizedWeight { get { return (Zalvevex.Board.RandomizedWeightComponent)GetComponent(TilesComponentsLookup.RandomizedWeight); } }
    public bool hasRandomizedWeight { get { return HasComponent(TilesComponentsLookup.RandomizedWeight); } }

    /// <summary>
    /// The float is stored exactly as passed; nothing here limits it to a range.
    /// </summary>
    public void AddRandomizedWeight(float newValue)
    {
        var index = TilesComponentsLookup.RandomizedWeight;
        var component = (Zalvevex.Board.RandomizedWeightComponent)CreateComponent(index, typeof(Zalvevex.Board.RandomizedWeightComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceRandomizedWeight(float newValue)
    {
        var index = TilesComponentsLookup.RandomizedWeight;
        var component = (Zalvevex.Board.RandomizedWeightComponent)CreateComponent(index, typeof(Zalvevex.Board.RandomizedWeightComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveRandomizedWeight()
    {
        RemoveComponent(TilesComponentsLookup.RandomizedWeight);
    }

    /// <summary>
    /// rayOfLight stores another TilesEntity in its parent field, linking two tile entities; check
    /// hasRayOfLight before reading.
    /// </summary>
    public Zalvevex.RayOfLightComponent rayOfLight { get { return (Zalvevex.RayOfLightComponent)GetComponent(TilesComponentsLookup.RayOfLight); } }
    public bool hasRayOfLight { get { return HasComponent(TilesComponentsLookup.RayOfLight); } }

    /// <summary>
    /// Only the reference to newParent is stored; the parent entity is not changed by this call, so
    /// any matching link on the parent has to be set separately.
    /// </summary>
    public void AddRayOfLight(TilesEntity newParent)
    {
        var index = TilesComponentsLookup.RayOfLight;
        var component = (Zalvevex.RayOfLightComponent)CreateComponent(index, typeof(Zalvevex.RayOfLightComponent));
        component.parent = newParent;
        AddComponent(index, component);
    }

    public void ReplaceRayOfLight(TilesEntity newParent)
    {
        var index = TilesComponentsLookup.RayOfLight;
        var component = (Zalvevex.RayOfLightComponent)CreateComponent(index, typeof(Zalvevex.RayOfLightComponent));
        component.parent = newParent;
        ReplaceComponent(index, component);
    }

    public void RemoveRayOfLight()
    {
        RemoveComponent(TilesComponentsLookup.RayOfLight);
    }

    /// <summary>
    /// The component type used here is named RequestTrapStateChange, with no Component suffix; the
    /// getter casts to it at the RequestTrapStateChange index.
    /// </summary>
    public Zalvevex.Traps.RequestTrapStateChange requestTrapStateChange { get { return (Zalvevex.Traps.RequestTrapStateChange)GetComponent(TilesComponentsLookup.RequestTrapStateChange); } }
    public bool hasRequestTrapStateChange { get { return HasComponent(TilesComponentsLookup.RequestTrapStateChange); } }

    /// <summary>
    /// Stores newNewTrapState in newTrapState and attaches the component. Add expects no pending
    /// request on this entity; use the Replace method to overwrite one.
    /// </summary>
    public void AddRequestTrapStateChange(bool newNewTrapState)
    {
        var index = TilesComponentsLookup.RequestTrapStateChange;
        var component = (Zalvevex.Traps.RequestTrapStateChange)CreateComponent(index, typeof(Zalvevex.Traps.RequestTrapStateChange));
        component.newTrapState = newNewTrapState;
        AddComponent(index, component);
    }

    /// <summary>
    /// Overwrites a pending request with a new bool through a fresh component, so the later value
    /// replaces the earlier one and observers see a replacement.
    /// </summary>
    public void ReplaceRequestTrapStateChange(bool newNewTrapState)
    {
        var index = TilesComponentsLookup.RequestTrapStateChange;
        var component = (Zalvevex.Traps.RequestTrapStateChange)CreateComponent(index, typeof(Zalvevex.Traps.RequestTrapStateChange));
        component.newTrapState = newNewTrapState;
        ReplaceComponent(index, component);
    }

    public void RemoveRequestTrapStateChange()
    {
        RemoveComponent(TilesComponentsLookup.RequestTrapStateChange);
    }

    /// <summary>
    /// rotation keeps a Vector3 under forward; read it only when hasRotation is true.
    /// </summary>
    public Zalvevex.Actor.RotationComponent rotation { get { return (Zalvevex.Actor.RotationComponent)GetComponent(TilesComponentsLookup.Rotation); } }
    public bool hasRotation { get { return HasComponent(TilesComponentsLookup.Rotation); } }

    /// <summary>
    /// The forward vector is copied in as passed; this method does not normalise it, so its length
    /// is whatever the caller supplied.
    /// </summary>
    public void AddRotation(Vector3 newForward)
    {
        var index = TilesComponentsLookup.Rotation;
        var component = (Zalvevex.Actor.RotationComponent)CreateComponent(index, typeof(Zalvevex.Actor.RotationComponent));
        component.forward = newForward;
        AddComponent(index, component);
    }

    public void ReplaceRotation(Vector3 newForward)
    {
        var index = TilesComponentsLookup.Rotation;
        var component = (Zalvevex.Actor.RotationComponent)CreateComponent(index, typeof(Zalvevex.Actor.RotationComponent));
        component.forward = newForward;
        ReplaceComponent(index, component);
    }

    public void RemoveRotation()
    {
        RemoveComponent(TilesComponentsLookup.Rotation);
    }

    /// <summary>
    /// scale holds a Vector3 under value; guard reads with hasScale.
    /// </summary>
    public Zalvevex.ScaleComponent scale { get { return (Zalvevex.ScaleComponent)GetComponent(TilesComponentsLookup.Scale); } }
    public bool hasScale { get { return HasComponent(TilesComponentsLookup.Scale); } }

    /// <summary>
    /// Stores the scale vector as given, including zero or negative components.
    /// </summary>
    public void AddScale(Vector3 newValue)
    {
        var index = TilesComponentsLookup.Scale;
        var component = (Zalvevex.ScaleComponent)CreateComponent(index, typeof(Zalvevex.ScaleComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceScale(Vector3 newValue)
    {
        var index = TilesComponentsLookup.Scale;
        var component = (Zalvevex.ScaleComponent)CreateComponent(index, typeof(Zalvevex.ScaleComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveScale()
    {
        RemoveComponent(TilesComponentsLookup.Scale);
    }

    /// <summary>
    /// scheduleTrapAlertIndicator holds a float under scheduledTime; check
    /// hasScheduleTrapAlertIndicator first.
    /// </summary>
    public Zalvevex.Traps.ScheduleTrapAlertIndicatorComponent scheduleTrapAlertIndicator { get { return (Zalvevex.Traps.ScheduleTrapAlertIndicatorComponent)GetComponent(TilesComponentsLookup.ScheduleTrapAlertIndicator); } }
    public bool hasScheduleTrapAlertIndicator { get { return HasComponent(TilesComponentsLookup.ScheduleTrapAlertIndicator); } }

    /// <summary>
    /// The scheduled time is stored unchanged; nothing here compares it with the current time.
    /// </summary>
    public void AddScheduleTrapAlertIndicator(float newScheduledTime)
    {
        var index = TilesComponentsLookup.ScheduleTrapAlertIndicator;
        var component = (Zalvevex.Traps.ScheduleTrapAlertIndicatorComponent)CreateComponent(index, typeof(Zalvevex.Traps.ScheduleTrapAlertIndicatorComponent));
        component.scheduledTime = newScheduledTime;
        AddComponent(index, component);
    }

    public void ReplaceScheduleTrapAlertIndicator(float newScheduledTime)
    {
        var index = TilesComponentsLookup.ScheduleTrapAlertIndicator;
        var component = (Zalvevex.Traps.ScheduleTrapAlertIndicatorComponent)CreateComponent(index, typeof(Zalvevex.Traps.ScheduleTrapAlertIndicatorComponent));
        component.scheduledTime = newScheduledTime;
        ReplaceComponent(index, component);
    }

    public void RemoveScheduleTrapAlertIndicator()
    {
        RemoveComponent(TilesComponentsLookup.ScheduleTrapAlertIndicator);
    }

    /// <summary>
    /// Shared fallback marker for the ShooterCycleTrap flag.
    /// </summary>
    private static readonly Zalvevex.Traps.ShooterCycleTrapComponent shooterCycleTrapComponent = new Zalvevex.Traps.ShooterCycleTrapComponent();

    /// <summary>
    /// True when the ShooterCycleTrap marker is attached; set it through this property rather than
    /// calling AddComponent directly, so repeated sets stay no-ops.
    /// </summary>
    public bool isShooterCycleTrap
    {
        get { return HasComponent(TilesComponentsLookup.ShooterCycleTrap); }
        set
        {
            if (value != isShooterCycleTrap)
            {
                var index = TilesComponentsLookup.ShooterCycleTrap;
                if (value)
                {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : shooterCycleTrapComponent;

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
    /// switchTile wraps a SwitchTile instance; check hasSwitchTile before reading.
    /// </summary>
    public Zalvevex.Traps.SwitchTileComponent switchTile { get { return (Zalvevex.Traps.SwitchTileComponent)GetComponent(TilesComponentsLookup.SwitchTile); } }
    public bool hasSwitchTile { get { return HasComponent(TilesComponentsLookup.SwitchTile); } }

    /// <summary>
    /// The SwitchTile object is shared by reference between the caller and this component.
    /// </summary>
    public void AddSwitchTile(Zalvevex.Traps.SwitchTile newInstance)
    {
        var index = TilesComponentsLookup.SwitchTile;
        var component = (Zalvevex.Traps.SwitchTileComponent)CreateComponent(index, typeof(Zalvevex.Traps.SwitchTileComponent));
        component.instance = newInstance;
        AddComponent(index, component);
    }

    public void ReplaceSwitchTile(Zalvevex.Traps.SwitchTile newInstance)
    {
        var index = TilesComponentsLookup.SwitchTile;
        var component = (Zalvevex.Traps.SwitchTileComponent)CreateComponent(index, typeof(Zalvevex.Traps.SwitchTileComponent));
        component.instance = newInstance;
        ReplaceComponent(index, component);
    }

    public void RemoveSwitchTile()
    {
        RemoveComponent(TilesComponentsLookup.SwitchTile);
    }

    /// <summary>
    /// This marker type is in the Cyririx.Tiles namespace. It is shared as the fallback for the Tile
    /// flag.
    /// </summary>
    private static readonly Cyririx.Tiles.TileComponent tileComponent = new Cyririx.Tiles.TileComponent();

    /// <summary>
    /// True when the Tile marker is attached. The setter pops from the Tile pool or falls back to
    /// the shared tileComponent, following the same steps as the other flags.
    /// </summary>
    public bool isTile
    {
        get { return HasComponent(TilesComponentsLookup.Tile); }
        set
        {
            // Guarding on the current value keeps a repeated isTile = true from adding the marker
            // twice.
            if (value != isTile)
            {
                var index = TilesComponentsLookup.Tile;
                if (value)
                {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : tileComponent;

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
    /// tileCoords returns a component with int x and y; read only after hasTileCoords.
    /// </summary>
    public Zalvevex.Board.TileCoordsComponent tileCoords { get { return (Zalvevex.Board.TileCoordsComponent)GetComponent(TilesComponentsLookup.TileCoords); } }
    public bool hasTileCoords { get { return HasComponent(TilesComponentsLookup.TileCoords); } }

    /// <summary>
    /// Trace: AddTileCoords(3, 5) writes x = 3 and y = 5 into a new or recycled component before
    /// attaching it. No bounds check is made, so coordinates off the board are stored as given.
    /// </summary>
    public void AddTileCoords(int newX, int newY)
    {
        var index = TilesComponentsLookup.TileCoords;
        var component = (Zalvevex.Board.TileCoordsComponent)CreateComponent(index, typeof(Zalvevex.Board.TileCoordsComponent));
        component.x = newX;
        component.y = newY;
        AddComponent(index, component);
    }

    /// <summary>
    /// Moving a tile from (3, 5) to (4, 5) needs both values again: ReplaceTileCoords(4, 5) builds
    /// a component with x = 4 and y = 5 and swaps it in, returning the old one to the pool.
    /// </summary>
    public void ReplaceTileCoords(int newX, int newY)
    {
        var index = TilesComponentsLookup.TileCoords;
        var component = (Zalvevex.Board.TileCoordsComponent)CreateComponent(index, typeof(Zalvevex.Board.TileCoordsComponent));
        component.x = newX;
        component.y = newY;
        ReplaceComponent(index, component);
    }

    public void RemoveTileCoords()
    {
        RemoveComponent(TilesComponentsLookup.TileCoords);
    }

    /// <summary>
    /// tileGenerationPhase holds a TileGenerationPhase under value; guard with
    /// hasTileGenerationPhase.
    /// </summary>
    public Zalvevex.Board.TileGenerationPhaseComponent tileGenerationPhase { get { return (Zalvevex.Board.TileGenerationPhaseComponent)GetComponent(TilesComponentsLookup.TileGenerationPhase); } }
    public bool hasTileGenerationPhase { get { return HasComponent(TilesComponentsLookup.TileGenerationPhase); } }

    /// <summary>
    /// Attaches the given phase; use the Replace method to move an entity already holding a phase
    /// on to another.
    /// </summary>
    public void AddTileGenerationPhase(Zalvevex.Board.TileGenerationPhase newValue)
    {
        var index = TilesComponentsLookup.TileGenerationPhase;
        var component = (Zalvevex.Board.TileGenerationPhaseComponent)CreateComponent(index, typeof(Zalvevex.Board.TileGenerationPhaseComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceTileGenerationPhase(Zalvevex.Board.TileGenerationPhase newValue)
    {
        var index = TilesComponentsLookup.TileGenerationPhase;
        var component = (Zalvevex.Board.TileGenerationPhaseComponent)CreateComponent(index, typeof(Zalvevex.Board.TileGenerationPhaseComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveTileGenerationPhase()
    {
        RemoveComponent(TilesComponentsLookup.TileGenerationPhase);
    }

    /// <summary>
    /// tileRotation keeps a float under value, separate from the Vector3-based rotation component
    /// above; each has its own index and can be set independently.
    /// </summary>
    public Zalvevex.Board.TileRotationComponent tileRotation { get { return (Zalvevex.Board.TileRotationComponent)GetComponent(TilesComponentsLookup.TileRotation); } }
    public bool hasTileRotation { get { return HasComponent(TilesComponentsLookup.TileRotation); } }

    /// <summary>
    /// The float is stored as passed, without wrapping it into any range.
    /// </summary>
    public void AddTileRotation(float newValue)
    {
        var index = TilesComponentsLookup.TileRotation;
        var component = (Zalvevex.Board.TileRotationComponent)CreateComponent(index, typeof(Zalvevex.Board.TileRotationComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceTileRotation(float newValue)
    {
        var index = TilesComponentsLookup.TileRotation;
        var component = (Zalvevex.Board.TileRotationComponent)CreateComponent(index, typeof(Zalvevex.Board.TileRotationComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveTileRotation()
    {
        RemoveComponent(TilesComponentsLookup.TileRotation);
    }

    /// <summary>
    /// tilesetChild links this entity to a parent TilesEntity and a Vector2Int local position;
    /// check hasTilesetChild before reading.
    /// </summary>
    public Zalvevex.Board.TilesetChildComponent tilesetChild { get { return (Zalvevex.Board.TilesetChildComponent)GetComponent(TilesComponentsLookup.TilesetChild); } }
    public bool hasTilesetChild { get { return HasComponent(TilesComponentsLookup.TilesetChild); } }

    /// <summary>
    /// Both fields are set before attaching. The parent is held by reference; localPos is a struct
    /// and is copied.
    /// </summary>
    public void AddTilesetChild(TilesEntity newParent, Vector2Int newLocalPos)
    {
        var index = TilesComponentsLookup.TilesetChild;
        var component = (Zalvevex.Board.TilesetChildComponent)CreateComponent(index, typeof(Zalvevex.Board.TilesetChildComponent));
        component.parent = newParent;
        component.localPos = newLocalPos;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces parent and local position together; pass the current parent again to change only
    /// the position.
    /// </summary>
    public void ReplaceTilesetChild(TilesEntity newParent, Vector2Int newLocalPos)
    {
        var index = TilesComponentsLookup.TilesetChild;
        var component = (Zalvevex.Board.TilesetChildComponent)CreateComponent(index, typeof(Zalvevex.Board.TilesetChildComponent));
        component.parent = newParent;
        component.localPos = newLocalPos;
        ReplaceComponent(index, component);
    }

    public void RemoveTilesetChild()
    {
        RemoveComponent(TilesComponentsLookup.TilesetChild);
    }

    /// <summary>
    /// tilesetInstance holds a Vector3 origin and a Tileset reference; guard with
    /// hasTilesetInstance.
    /// </summary>
    public Zalvevex.Board.TilesetInstanceComponent tilesetInstance { get { return (Zalvevex.Board.TilesetInstanceComponent)GetComponent(TilesComponentsLookup.TilesetInstance); } }
    public bool hasTilesetInstance { get { return HasComponent(TilesComponentsLookup.TilesetInstance); } }

    /// <summary>
    /// The origin is copied by value and the Tileset is kept by reference, so later edits to that
    /// Tileset object show through this component.
    /// </summary>
    public void AddTilesetInstance(Vector3 newOrigin, Zalvevex.Board.Tileset newTileset)
    {
        var index = TilesComponentsLookup.TilesetInstance;
        var component = (Zalvevex.Board.TilesetInstanceComponent)CreateComponent(index, typeof(Zalvevex.Board.TilesetInstanceComponent));
        component.origin = newOrigin;
        component.tileset = newTileset;
        AddComponent(index, component);
    }

    public void ReplaceTilesetInstance(Vector3 newOrigin, Zalvevex.Board.Tileset newTileset)
    {
        var index = TilesComponentsLookup.TilesetInstance;
        var component = (Zalvevex.Board.TilesetInstanceComponent)CreateComponent(index, typeof(Zalvevex.Board.TilesetInstanceComponent));
        component.origin = newOrigin;
        component.tileset = newTileset;
        ReplaceComponent(index, component);
    }

    public void RemoveTilesetInstance()
    {
        RemoveComponent(TilesComponentsLookup.TilesetInstance);
    }

    /// <summary>
    /// tileType holds a Tile under value; read only when hasTileType is true.
    /// </summary>
    public Zalvevex.Board.TileTypeComponent tileType { get { return (Zalvevex.Board.TileTypeComponent)GetComponent(TilesComponentsLookup.TileType); } }
    public bool hasTileType { get { return HasComponent(TilesComponentsLookup.TileType); } }

    /// <summary>
    /// Attaches the given Tile value; the Tile argument is not validated here.
    /// </summary>
    public void AddTileType(Zalvevex.Board.Tile newValue)
    {
        var index = TilesComponentsLookup.TileType;
        var component = (Zalvevex.Board.TileTypeComponent)CreateComponent(index, typeof(Zalvevex.Board.TileTypeComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceTileType(Zalvevex.Board.Tile newValue)
    {
        var index = TilesComponentsLookup.TileType;
        var component = (Zalvevex.Board.TileTypeComponent)CreateComponent(index, typeof(Zalvevex.Board.TileTypeComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveTileType()
    {
        RemoveComponent(TilesComponentsLookup.TileType);
    }

    /// <summary>
    /// timer exposes a float under timeLeft; check hasTimer first.
    /// </summary>
    public Zalvevex.Timer.TimerComponent timer { get { return (Zalvevex.Timer.TimerComponent)GetComponent(TilesComponentsLookup.Timer); } }
    public bool hasTimer { get { return HasComponent(TilesComponentsLookup.Timer); } }

    /// <summary>
    /// Stores newTimeLeft exactly; AddTimer(2.5f) attaches a component with timeLeft 2.5, and zero
    /// or negative values are accepted as well, since no check is made here.
    /// </summary>
    public void AddTimer(float newTimeLeft)
    {
        var index = TilesComponentsLookup.Timer;
        var component = (Zalvevex.Timer.TimerComponent)CreateComponent(index, typeof(Zalvevex.Timer.TimerComponent));
        component.timeLeft = newTimeLeft;
        AddComponent(index, component);
    }

    /// <summary>
    /// To write a reduced time, for example 2.5 down to 1.0, call ReplaceTimer(1.0f); it swaps in a
    /// fresh component and reports the replacement, whereas editing timer.timeLeft directly would
    /// not.
    /// </summary>
    public void ReplaceTimer(float newTimeLeft)
    {
        var index = TilesComponentsLookup.Timer;
        var component = (Zalvevex.Timer.TimerComponent)CreateComponent(index, typeof(Zalvevex.Timer.TimerComponent));
        component.timeLeft = newTimeLeft;
        ReplaceComponent(index, component);
    }

    public void RemoveTimer()
    {
        RemoveComponent(TilesComponentsLookup.Timer);
    }

    /// <summary>
    /// timeSinceLastFallenRow holds a float under value; guard with hasTimeSinceLastFallenRow.
    /// </summary>
    public Zalvevex.Board.TimeSinceLastFallenRowComponent timeSinceLastFallenRow { get { return (Zalvevex.Board.TimeSinceLastFallenRowComponent)GetComponent(TilesComponentsLookup.TimeSinceLastFallenRow); } }
    public bool hasTimeSinceLastFallenRow { get { return HasComponent(TilesComponentsLookup.TimeSinceLastFallenRow); } }

    /// <summary>
    /// The float is stored unchanged; nothing here advances it over time.
    /// </summary>
    public void AddTimeSinceLastFallenRow(float newValue)
    {
        var index = TilesComponentsLookup.TimeSinceLastFallenRow;
        var component = (Zalvevex.Board.TimeSinceLastFallenRowComponent)CreateComponent(index, typeof(Zalvevex.Board.TimeSinceLastFallenRowComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceTimeSinceLastFallenRow(float newValue)
    {
        var index = TilesComponentsLookup.TimeSinceLastFallenRow;
        var component = (Zalvevex.Board.TimeSinceLastFallenRowComponent)CreateComponent(index, typeof(Zalvevex.Board.TimeSinceLastFallenRowComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveTimeSinceLastFallenRow()
    {
        RemoveComponent(TilesComponentsLookup.TimeSinceLastFallenRow);
    }

    /// <summary>
    /// trapBehaviour wraps an ITrapBehaviour under instance; check hasTrapBehaviour before calling
    /// through it.
    /// </summary>
    public Zalvevex.Traps.TrapBehaviourComponent trapBehaviour { get { return (Zalvevex.Traps.TrapBehaviourComponent)GetComponent(TilesComponentsLookup.TrapBehaviour); } }
    public bool hasTrapBehaviour { get { return HasComponent(TilesComponentsLookup.TrapBehaviour); } }

    /// <summary>
    /// Stores any ITrapBehaviour implementation by reference; which concrete type is passed decides
    /// what the stored object does.
    /// </summary>
    public void AddTrapBehaviour(Zalvevex.Traps.ITrapBehaviour newInstance)
    {
        var index = TilesComponentsLookup.TrapBehaviour;
        var component = (Zalvevex.Traps.TrapBehaviourComponent)CreateComponent(index, typeof(Zalvevex.Traps.TrapBehaviourComponent));
        component.instance = newInstance;
        AddComponent(index, component);
    }

    public void ReplaceTrapBehaviour(Zalvevex.Traps.ITrapBehaviour newInstance)
    {
        var index = TilesComponentsLookup.TrapBehaviour;
        var component = (Zalvevex.Traps.TrapBehaviourComponent)CreateComponent(index, typeof(Zalvevex.Traps.TrapBehaviourComponent));
        component.instance = newInstance;
        ReplaceComponent(index, component);
    }

    public void RemoveTrapBehaviour()
    {
        RemoveComponent(TilesComponentsLookup.TrapBehaviour);
    }

    /// <summary>
    /// Shared fallback marker for the Trap flag, used when the Trap pool is empty.
    /// </summary>
    private static readonly Zalvevex.Traps.TrapComponent trapComponent = new Zalvevex.Traps.TrapComponent();

    /// <summary>
    /// True when the Trap marker is attached. This flag sits at its own index, separate from the
    /// trap components with data such as TrapId and TrapTile, so the flag and those components can
    /// be added or removed independently.
    /// </summary>
    public bool isTrap
    {
        get { return HasComponent(TilesComponentsLookup.Trap); }
        set
        {
            if (value != isTrap)
            {
                var index = TilesComponentsLookup.Trap;
                if (value)
                {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : trapComponent;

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
    /// trapId holds an int under value; read only after hasTrapId.
    /// </summary>
    public Zalvevex.Traps.TrapIdComponent trapId { get { return (Zalvevex.Traps.TrapIdComponent)GetComponent(TilesComponentsLookup.TrapId); } }
    public bool hasTrapId { get { return HasComponent(TilesComponentsLookup.TrapId); } }

    /// <summary>
    /// Stores the int as given; no uniqueness check against other entities is made here.
    /// </summary>
    public void AddTrapId(int newValue)
    {
        var index = TilesComponentsLookup.TrapId;
        var component = (Zalvevex.Traps.TrapIdComponent)CreateComponent(index, typeof(Zalvevex.Traps.TrapIdComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceTrapId(int newValue)
    {
        var index = TilesComponentsLookup.TrapId;
        var component = (Zalvevex.Traps.TrapIdComponent)CreateComponent(index, typeof(Zalvevex.Traps.TrapIdComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveTrapId()
    {
        RemoveComponent(TilesComponentsLookup.TrapId);
    }

    /// <summary>
    /// trapTile wraps a TrapTile instance under instance; guard with hasTrapTile.
    /// </summary>
    public Zalvevex.Traps.TrapTileComponent trapTile { get { return (Zalvevex.Traps.TrapTileComponent)GetComponent(TilesComponentsLookup.TrapTile); } }
    public bool hasTrapTile { get { return HasComponent(TilesComponentsLookup.TrapTile); } }

    /// <summary>
    /// The TrapTile object is stored by reference and shared with the caller.
    /// </summary>
    public void AddTrapTile(Zalvevex.Traps.TrapTile newInstance)
    {
        var index = TilesComponentsLookup.TrapTile;
        var component = (Zalvevex.Traps.TrapTileComponent)CreateComponent(index, typeof(Zalvevex.Traps.TrapTileComponent));
        component.instance = newInstance;
        AddComponent(index, component);
    }

    public void ReplaceTrapTile(Zalvevex.Traps.TrapTile newInstance)
    {
        var index = TilesComponentsLookup.TrapTile;
        var component = (Zalvevex.Traps.TrapTileComponent)CreateComponent(index, typeof(Zalvevex.Traps.TrapTileComponent));
        component.instance = newInstance;
        ReplaceComponent(index, component);
    }

    public void RemoveTrapTile()
    {
        RemoveComponent(TilesComponentsLookup.TrapTile);
    }

    /// <summary>
    /// Shared fallback marker for the ValidPath flag.
    /// </summary>
    private static readonly Zalvevex.Board.ValidPathComponent validPathComponent = new Zalvevex.Board.ValidPathComponent();

    /// <summary>
    /// True when ValidPath is attached; the guarded setter makes turning it off safe on an entity
    /// that never had it.
    /// </summary>
    public bool isValidPath
    {
        get { return HasComponent(TilesComponentsLookup.ValidPath); }
        set
        {
            if (value != isValidPath)
            {
                var index = TilesComponentsLookup.ValidPath;
                if (value)
                {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : validPathComponent;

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
    /// Shared fallback marker for the Walkable flag.
    /// </summary>
    private static readonly Zalvevex.Board.WalkableComponent walkableComponent = new Zalvevex.Board.WalkableComponent();

    /// <summary>
    /// True when the Walkable marker is present; setting false removes it and returns the marker to
    /// the Walkable pool.
    /// </summary>
    public bool isWalkable
    {
        get { return HasComponent(TilesComponentsLookup.Walkable); }
        set
        {
            if (value != isWalkable)
            {
                var index = TilesComponentsLookup.Walkable;
                if (value)
                {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : walkableComponent;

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
    /// waterTile holds three floats: frequencyX, frequencyY and amplitude; check hasWaterTile
    /// first.
    /// </summary>
    public Cyririx.Tiles.WaterTileComponent waterTile { get { return (Cyririx.Tiles.WaterTileComponent)GetComponent(TilesComponentsLookup.WaterTile); } }
    public bool hasWaterTile { get { return HasComponent(TilesComponentsLookup.WaterTile); } }

    /// <summary>
    /// All three values are written before the component is attached, so an add event never sees a
    /// partially filled component. No ranges are enforced, so an amplitude of zero is stored as
    /// given.
    /// </summary>
    public void AddWaterTile(float newFrequencyX, float newFrequencyY, float newAmplitude)
    {
        var index = TilesComponentsLookup.WaterTile;
        var component = (Cyririx.Tiles.WaterTileComponent)CreateComponent(index, typeof(Cyririx.Tiles.WaterTileComponent));
        component.frequencyX = newFrequencyX;
        component.frequencyY = newFrequencyY;
        component.amplitude = newAmplitude;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces all three values in one step; to change just the amplitude, pass the current
    /// frequencies again along with the new amplitude.
    /// </summary>
    public void ReplaceWaterTile(float newFrequencyX, float newFrequencyY, float newAmplitude)
    {
        var index = TilesComponentsLookup.WaterTile;
        var component = (Cyririx.Tiles.WaterTileComponent)CreateComponent(index, typeof(Cyririx.Tiles.WaterTileComponent));
        component.frequencyX = newFrequencyX;
        component.frequencyY = newFrequencyY;
        component.amplitude = newAmplitude;
        ReplaceComponent(index, component);
    }

    public void RemoveWaterTile()
    {
        RemoveComponent(TilesComponentsLookup.WaterTile);
    }

    /// <summary>
    /// Shared fallback marker for the WaveApperancePattern flag, used only when its pool is empty.
    /// </summary>
    private static readonly Zalvevex.WaveApperancePatternComponent waveApperancePatternComponent = new Zalvevex.WaveApperancePatternComponent();

    public bool isWaveApperancePattern
    {
        get { return HasComponent(TilesComponentsLookup.WaveApperancePattern); }
        set
        {
            // Same guard as the other flags: only a real change of state reaches AddComponent or
            // RemoveComponent, so repeated sets raise no events.
            if (value != isWaveApperancePattern)
            {
                var index = TilesComponentsLookup.WaveApperancePattern;
                if (value)
                {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : waveApperancePatternComponent;

                    AddComponent(index, component);
                }
                else
                {
                    RemoveComponent(index);
                }
            }
        }
    }
}
