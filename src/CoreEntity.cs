/*
 * Wraps Entitas's index-based component API in typed members for the core entity. Each getter
 * casts GetComponent at the slot's CoreComponentsLookup index. Each Add and Replace gets an
 * instance from CreateComponent, sets every field, and hands it to AddComponent or
 * ReplaceComponent, so a stored component is never edited in place. Flag setters compare with the
 * current state first and, when switching on, take a pooled instance or else one static shared
 * instance. The falling-listener members keep several listeners in one list component and route
 * each change through Replace.
 */
using Zalvevex;
using Zalvevex.Player;

/// <summary>
/// Entity type for the core (gameplay) context. Each property or method group below reads, adds,
/// replaces or removes one component slot, addressed by its index in CoreComponentsLookup. Value
/// components come in Add/Replace/Remove trios; flag components are one bool property.
/// </summary>
public sealed class CoreEntity : Entitas.Entity, IActorEntity, IChildrenEntity, IColorAlignmentEntity, ICyclesTimerEntity, IDamageTypeEntity, IDestroyEntity, IParentEntity, IPositionEntity, IPrefabEntity, IRotationEntity, IScaleEntity, ITileCoordsEntity, ITimerEntity, ITrapEntity, ITrapIdEntity
{
    /// <summary>
    /// Entitas's GetComponent throws when the slot is empty, so check hasAcceleration before
    /// reading this. The cast matches the type that the Add and Replace methods below put into the
    /// slot.
    /// </summary>
    public Zalvevex.Movement.AccelerationComponent acceleration { get { return (Zalvevex.Movement.AccelerationComponent)GetComponent(CoreComponentsLookup.Acceleration); } }
    public bool hasAcceleration { get { return HasComponent(CoreComponentsLookup.Acceleration); } }

    /// <summary>
    /// AddComponent throws if the entity already has an acceleration or is not enabled; use
    /// ReplaceAcceleration when the slot may already be filled.
    /// </summary>
    public void AddAcceleration(float newValue)
    {
        var index = CoreComponentsLookup.Acceleration;
        // CreateComponent pops a previously removed instance from this slot's pool when there is
        // one and makes a new one only otherwise. So the field must be set on every call, or the
        // pooled instance's old value would carry over.
        var component = (Zalvevex.Movement.AccelerationComponent)CreateComponent(index, typeof(Zalvevex.Movement.AccelerationComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// ReplaceComponent adds when the slot is empty and otherwise swaps the component in, raises
    /// the replace event and returns the old instance to the pool. A new instance is passed even
    /// for an unchanged value, so calling ReplaceAcceleration(2f) twice gives observers two
    /// replacements.
    /// </summary>
    public void ReplaceAcceleration(float newValue)
    {
        var index = CoreComponentsLookup.Acceleration;
        var component = (Zalvevex.Movement.AccelerationComponent)CreateComponent(index, typeof(Zalvevex.Movement.AccelerationComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// RemoveComponent throws if the slot is already empty. The removed instance goes back into the
    /// slot's pool for the next CreateComponent.
    /// </summary>
    public void RemoveAcceleration()
    {
        RemoveComponent(CoreComponentsLookup.Acceleration);
    }

    /// <summary>
    /// The component holds the IActor reference itself, not a copy, so state changes on that actor
    /// show through here without any event on this slot.
    /// </summary>
    public Zalvevex.ActorComponent actor { get { return (Zalvevex.ActorComponent)GetComponent(CoreComponentsLookup.Actor); } }
    public bool hasActor { get { return HasComponent(CoreComponentsLookup.Actor); } }

    /// <summary>
    /// Passing null still fills the slot, with instance left null; hasActor then reports true.
    /// </summary>
    public void AddActor(Zalvevex.IActor newInstance)
    {
        var index = CoreComponentsLookup.Actor;
        var component = (Zalvevex.ActorComponent)CreateComponent(index, typeof(Zalvevex.ActorComponent));
        component.instance = newInstance;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replacing swaps the whole component, so observers of the slot are notified even when
    /// newInstance is the actor already stored.
    /// </summary>
    public void ReplaceActor(Zalvevex.IActor newInstance)
    {
        var index = CoreComponentsLookup.Actor;
        var component = (Zalvevex.ActorComponent)CreateComponent(index, typeof(Zalvevex.ActorComponent));
        component.instance = newInstance;
        ReplaceComponent(index, component);
    }

    public void RemoveActor()
    {
        RemoveComponent(CoreComponentsLookup.Actor);
    }

    /// <summary>
    /// The getter has no fallback for an empty slot, so read it only after
    /// hasAnimationDirectionView is true.
    /// </summary>
    public Zalvevex.Animation.AnimationDirectionViewComponent animationDirectionView { get { return (Zalvevex.Animation.AnimationDirectionViewComponent)GetComponent(CoreComponentsLookup.AnimationDirectionView); } }
    public bool hasAnimationDirectionView { get { return HasComponent(CoreComponentsLookup.AnimationDirectionView); } }

    /// <summary>
    /// Stores the view as given; nothing in this class disposes or releases it when the component
    /// is removed.
    /// </summary>
    public void AddAnimationDirectionView(Zalvevex.Animation.IAnimationDirectionView newInstance)
    {
        var index = CoreComponentsLookup.AnimationDirectionView;
        var component = (Zalvevex.Animation.AnimationDirectionViewComponent)CreateComponent(index, typeof(Zalvevex.Animation.AnimationDirectionViewComponent));
        component.instance = newInstance;
        AddComponent(index, component);
    }

    public void ReplaceAnimationDirectionView(Zalvevex.Animation.IAnimationDirectionView newInstance)
    {
        var index = CoreComponentsLookup.AnimationDirectionView;
        var component = (Zalvevex.Animation.AnimationDirectionViewComponent)CreateComponent(index, typeof(Zalvevex.Animation.AnimationDirectionViewComponent));
        component.instance = newInstance;
        ReplaceComponent(index, component);
    }

    public void RemoveAnimationDirectionView()
    {
        RemoveComponent(CoreComponentsLookup.AnimationDirectionView);
    }

    /// <summary>
    /// Fallback instance for the flag when the slot's pool is empty. Nothing is ever written to it,
    /// so the entities that share it keep no per-entity data in it.
    /// </summary>
    private static readonly Zalvevex.Sound.BiomeSoundTimerComponent biomeSoundTimerComponent = new Zalvevex.Sound.BiomeSoundTimerComponent();

    /// <summary>
    /// True exactly when the slot holds a component; the flag's only state is being present or
    /// absent.
    /// </summary>
    public bool isBiomeSoundTimer
    {
        get { return HasComponent(CoreComponentsLookup.BiomeSoundTimer); }
        set
        {
            // An unchanged value skips the call entirely, so setting true on an entity that
            // already has the flag never reaches AddComponent, which would throw.
            if (value != isBiomeSoundTimer)
            {
                var index = CoreComponentsLookup.BiomeSoundTimer;
                if (value)
                {
                    // Pops from the slot's pool directly instead of calling CreateComponent, so an
                    // empty pool falls back to the shared static instance and nothing new is
                    // allocated.
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : biomeSoundTimerComponent;

                    AddComponent(index, component);
                }
                else
                {
                    // Removal pushes the instance, which may be the shared static one, into the
                    // pool, and the next setter call on any entity can pop it from there.
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Same flag pattern as isBiomeSoundTimer. With an empty pool, two entities set in a row both
    /// receive this one static instance.
    /// </summary>
    private static readonly Zalvevex.GameCamera.CameraTargetComponent cameraTargetComponent = new Zalvevex.GameCamera.CameraTargetComponent();

    public bool isCameraTarget
    {
        get { return HasComponent(CoreComponentsLookup.CameraTarget); }
        set
        {
            // Setting false on an entity without the flag is a no-op here, although a direct
            // RemoveComponent would throw.
            if (value != isCameraTarget)
            {
                var index = CoreComponentsLookup.CameraTarget;
                if (value)
                {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : cameraTargetComponent;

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
    /// Keeps the CharacterSoundsSet reference given. Later edits to that object show through this
    /// component without a Replace, so they raise no event.
    /// </summary>
    public Zalvevex.Sound.CharacterSoundsSetComponent characterSoundsSet { get { return (Zalvevex.Sound.CharacterSoundsSetComponent)GetComponent(CoreComponentsLookup.CharacterSoundsSet); } }
    public bool hasCharacterSoundsSet { get { return HasComponent(CoreComponentsLookup.CharacterSoundsSet); } }

    /// <summary>
    /// AddComponent throws if the entity already has a sounds set; ReplaceCharacterSoundsSet covers
    /// both the empty and the filled slot.
    /// </summary>
    public void AddCharacterSoundsSet(Zalvevex.Sound.CharacterSoundsSet newInstance)
    {
        var index = CoreComponentsLookup.CharacterSoundsSet;
        var component = (Zalvevex.Sound.CharacterSoundsSetComponent)CreateComponent(index, typeof(Zalvevex.Sound.CharacterSoundsSetComponent));
        component.instance = newInstance;
        AddComponent(index, component);
    }

    public void ReplaceCharacterSoundsSet(Zalvevex.Sound.CharacterSoundsSet newInstance)
    {
        var index = CoreComponentsLookup.CharacterSoundsSet;
        var component = (Zalvevex.Sound.CharacterSoundsSetComponent)CreateComponent(index, typeof(Zalvevex.Sound.CharacterSoundsSetComponent));
        component.instance = newInstance;
        ReplaceComponent(index, component);
    }

    public void RemoveCharacterSoundsSet()
    {
        RemoveComponent(CoreComponentsLookup.CharacterSoundsSet);
    }

    /// <summary>
    /// The list object itself is stored, not a copy.
    /// </summary>
    public Zalvevex.Actor.ChildrenComponent children { get { return (Zalvevex.Actor.ChildrenComponent)GetComponent(CoreComponentsLookup.Children); } }
    public bool hasChildren { get { return HasComponent(CoreComponentsLookup.Children); } }

    /// <summary>
    /// Adding to newList afterwards changes what every reader of children sees but raises no event.
    /// Call ReplaceChildren with the list to notify observers, as AddFallingListener does for its
    /// own list.
    /// </summary>
    public void AddChildren(System.Collections.Generic.List<Entitas.IEntity> newList)
    {
        var index = CoreComponentsLookup.Children;
        var component = (Zalvevex.Actor.ChildrenComponent)CreateComponent(index, typeof(Zalvevex.Actor.ChildrenComponent));
        component.list = newList;
        AddComponent(index, component);
    }

    /// <summary>
    /// Passing the list already stored still creates a new component around it, so the replace
    /// event fires and the old instance is pooled.
    /// </summary>
    public void ReplaceChildren(System.Collections.Generic.List<Entitas.IEntity> newList)
    {
        var index = CoreComponentsLookup.Children;
        var component = (Zalvevex.Actor.ChildrenComponent)CreateComponent(index, typeof(Zalvevex.Actor.ChildrenComponent));
        component.list = newList;
        ReplaceComponent(index, component);
    }

    public void RemoveChildren()
    {
        RemoveComponent(CoreComponentsLookup.Children);
    }

    /// <summary>
    /// Shared fallback instance for this flag; like the other flags, nothing is ever written to it.
    /// </summary>
    private static readonly Zalvevex.Combat.CleanedOnTileDestroyedComponent cleanedOnTileDestroyedComponent = new Zalvevex.Combat.CleanedOnTileDestroyedComponent();

    public bool isCleanedOnTileDestroyed
    {
        get { return HasComponent(CoreComponentsLookup.CleanedOnTileDestroyed); }
        set
        {
            // Only a real change of state reaches Add or Remove, so repeated sets of the same
            // value cost one HasComponent check each.
            if (value != isCleanedOnTileDestroyed)
            {
                var index = CoreComponentsLookup.CleanedOnTileDestroyed;
                if (value)
                {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : cleanedOnTileDestroyedComponent;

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
    /// Both references must be read through collision after hasCollision is checked, because the
    /// getter throws on an empty slot.
    /// </summary>
    public Zalvevex.Board.CollisionComponent collision { get { return (Zalvevex.Board.CollisionComponent)GetComponent(CoreComponentsLookup.Collision); } }
    public bool hasCollision { get { return HasComponent(CoreComponentsLookup.Collision); } }

    /// <summary>
    /// Sets collidedObject first and target second. Both are assigned on every call, because a
    /// pooled instance would otherwise keep the previous pair.
    /// </summary>
    public void AddCollision(Zalvevex.IActor newCollidedObject, Zalvevex.IActor newTarget)
    {
        var index = CoreComponentsLookup.Collision;
        var component = (Zalvevex.Board.CollisionComponent)CreateComponent(index, typeof(Zalvevex.Board.CollisionComponent));
        component.collidedObject = newCollidedObject;
        component.target = newTarget;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replace must supply both actors, so changing only the target means passing the current
    /// collidedObject back in.
    /// </summary>
    public void ReplaceCollision(Zalvevex.IActor newCollidedObject, Zalvevex.IActor newTarget)
    {
        var index = CoreComponentsLookup.Collision;
        var component = (Zalvevex.Board.CollisionComponent)CreateComponent(index, typeof(Zalvevex.Board.CollisionComponent));
        component.collidedObject = newCollidedObject;
        component.target = newTarget;
        ReplaceComponent(index, component);
    }

    public void RemoveCollision()
    {
        RemoveComponent(CoreComponentsLookup.Collision);
    }

    /// <summary>
    /// The int is copied into the component; writing colorAlignment.value directly would change it
    /// without raising any event, unlike ReplaceColorAlignment.
    /// </summary>
    public Zalvevex.Combat.ColorAlignmentComponent colorAlignment { get { return (Zalvevex.Combat.ColorAlignmentComponent)GetComponent(CoreComponentsLookup.ColorAlignment); } }
    public bool hasColorAlignment { get { return HasComponent(CoreComponentsLookup.ColorAlignment); } }

    /// <summary>
    /// For example, AddColorAlignment(2) on an entity that already has an alignment throws instead
    /// of overwriting it.
    /// </summary>
    public void AddColorAlignment(int newValue)
    {
        var index = CoreComponentsLookup.ColorAlignment;
        var component = (Zalvevex.Combat.ColorAlignmentComponent)CreateComponent(index, typeof(Zalvevex.Combat.ColorAlignmentComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceColorAlignment(int newValue)
    {
        var index = CoreComponentsLookup.ColorAlignment;
        var component = (Zalvevex.Combat.ColorAlignmentComponent)CreateComponent(index, typeof(Zalvevex.Combat.ColorAlignmentComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveColorAlignment()
    {
        RemoveComponent(CoreComponentsLookup.ColorAlignment);
    }

    /// <summary>
    /// The getter casts without a fallback, so pair it with hasCurrentEquippedSkin.
    /// </summary>
    public Zalvevex.Inventory.Skins.CurrentEquippedSkinComponent currentEquippedSkin { get { return (Zalvevex.Inventory.Skins.CurrentEquippedSkinComponent)GetComponent(CoreComponentsLookup.CurrentEquippedSkin); } }
    public bool hasCurrentEquippedSkin { get { return HasComponent(CoreComponentsLookup.CurrentEquippedSkin); } }

    public void AddCurrentEquippedSkin(Zalvevex.PlayerSkin newValue)
    {
        var index = CoreComponentsLookup.CurrentEquippedSkin;
        var component = (Zalvevex.Inventory.Skins.CurrentEquippedSkinComponent)CreateComponent(index, typeof(Zalvevex.Inventory.Skins.CurrentEquippedSkinComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Works whether or not a skin is present, adding the slot the first time and notifying
    /// observers of the change after that.
    /// </summary>
    public void ReplaceCurrentEquippedSkin(Zalvevex.PlayerSkin newValue)
    {
        var index = CoreComponentsLookup.CurrentEquippedSkin;
        var component = (Zalvevex.Inventory.Skins.CurrentEquippedSkinComponent)CreateComponent(index, typeof(Zalvevex.Inventory.Skins.CurrentEquippedSkinComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveCurrentEquippedSkin()
    {
        RemoveComponent(CoreComponentsLookup.CurrentEquippedSkin);
    }

    /// <summary>
    /// Static fallback for the flag exposed as flagCurvedWorldCorrect, which uses a flag- name
    /// rather than an is- name but has the same rules.
    /// </summary>
    private static readonly Zalvevex.Actor.CurvedWorldCorrectComponent curvedWorldCorrectComponent = new Zalvevex.Actor.CurvedWorldCorrectComponent();

    /// <summary>
    /// True exactly while the slot is filled; setting the value it already has does nothing.
    /// </summary>
    public bool flagCurvedWorldCorrect
    {
        get { return HasComponent(CoreComponentsLookup.CurvedWorldCorrect); }
        set
        {
            if (value != flagCurvedWorldCorrect)
            {
                var index = CoreComponentsLookup.CurvedWorldCorrect;
                if (value)
                {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : curvedWorldCorrectComponent;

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
    /// Read cyclesLeft only after hasCyclesTimer, as the getter throws on an empty slot.
    /// </summary>
    public Zalvevex.Timer.CyclesTimerComponent cyclesTimer { get { return (Zalvevex.Timer.CyclesTimerComponent)GetComponent(CoreComponentsLookup.CyclesTimer); } }
    public bool hasCyclesTimer { get { return HasComponent(CoreComponentsLookup.CyclesTimer); } }

    /// <summary>
    /// cyclesLeft is set only here and in Replace.
    /// </summary>
    public void AddCyclesTimer(int newCyclesLeft)
    {
        var index = CoreComponentsLookup.CyclesTimer;
        var component = (Zalvevex.Timer.CyclesTimerComponent)CreateComponent(index, typeof(Zalvevex.Timer.CyclesTimerComponent));
        component.cyclesLeft = newCyclesLeft;
        AddComponent(index, component);
    }

    /// <summary>
    /// Counting down through Replace, for example 3, then 2, then 1, raises one replace event per
    /// step; a direct write to cyclesLeft would raise none.
    /// </summary>
    public void ReplaceCyclesTimer(int newCyclesLeft)
    {
        var index = CoreComponentsLookup.CyclesTimer;
        var component = (Zalvevex.Timer.CyclesTimerComponent)CreateComponent(index, typeof(Zalvevex.Timer.CyclesTimerComponent));
        component.cyclesLeft = newCyclesLeft;
        ReplaceComponent(index, component);
    }

    public void RemoveCyclesTimer()
    {
        RemoveComponent(CoreComponentsLookup.CyclesTimer);
    }

    /// <summary>
    /// Holds source and target as Entitas.IEntity references, so any context's entity can be
    /// stored, not only a CoreEntity.
    /// </summary>
    public Zalvevex.Combat.DamageComponent damage { get { return (Zalvevex.Combat.DamageComponent)GetComponent(CoreComponentsLookup.Damage); } }
    public bool hasDamage { get { return HasComponent(CoreComponentsLookup.Damage); } }

    /// <summary>
    /// Sets source then target; both are assigned on every call, because a reused pooled instance
    /// would otherwise keep the last pair.
    /// </summary>
    public void AddDamage(Entitas.IEntity newSource, Entitas.IEntity newTarget)
    {
        var index = CoreComponentsLookup.Damage;
        var component = (Zalvevex.Combat.DamageComponent)CreateComponent(index, typeof(Zalvevex.Combat.DamageComponent));
        component.source = newSource;
        component.target = newTarget;
        AddComponent(index, component);
    }

    /// <summary>
    /// Re-sets both references, so a caller changing only one must pass the other back from damage.
    /// </summary>
    public void ReplaceDamage(Entitas.IEntity newSource, Entitas.IEntity newTarget)
    {
        var index = CoreComponentsLookup.Damage;
        var component = (Zalvevex.Combat.DamageComponent)CreateComponent(index, typeof(Zalvevex.Combat.DamageComponent));
        component.source = newSource;
        component.target = newTarget;
        ReplaceComponent(index, component);
    }

    public void RemoveDamage()
    {
        RemoveComponent(CoreComponentsLookup.Damage);
    }

    /// <summary>
    /// Shared fallback instance; with an empty pool every entity flagged here holds this same
    /// object.
    /// </summary>
    private static readonly Zalvevex.Combat.DamageNeutralizedComponent damageNeutralizedComponent = new Zalvevex.Combat.DamageNeutralizedComponent();

    public bool isDamageNeutralized
    {
        get { return HasComponent(CoreComponentsLookup.DamageNeutralized); }
        set
        {
            // Guard against a redundant Add or Remove, either of which Entitas would reject when
            // the state already matches.
            if (value != isDamageNeutralized)
            {
                var index = CoreComponentsLookup.DamageNeutralized;
                if (value)
                {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : damageNeutralizedComponent;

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
    /// The getter has no fallback for an empty slot, so check hasDamageType before reading
    /// damageType.
    /// </summary>
    public Zalvevex.Combat.DamageTypeComponent damageType { get { return (Zalvevex.Combat.DamageTypeComponent)GetComponent(CoreComponentsLookup.DamageType); } }
    public bool hasDamageType { get { return HasComponent(CoreComponentsLookup.DamageType); } }

    /// <summary>
    /// Throws when the entity already carries a damage type; Replace is the form that works on both
    /// an empty and a filled slot.
    /// </summary>
    public void AddDamageType(Zalvevex.Combat.DamageType newValue)
    {
        var index = CoreComponentsLookup.DamageType;
        var component = (Zalvevex.Combat.DamageTypeComponent)CreateComponent(index, typeof(Zalvevex.Combat.DamageTypeComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceDamageType(Zalvevex.Combat.DamageType newValue)
    {
        var index = CoreComponentsLookup.DamageType;
        var component = (Zalvevex.Combat.DamageTypeComponent)CreateComponent(index, typeof(Zalvevex.Combat.DamageTypeComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveDamageType()
    {
        RemoveComponent(CoreComponentsLookup.DamageType);
    }

    /// <summary>
    /// The slot holds one pending target state, so a second request must go through Replace, which
    /// overwrites the first.
    /// </summary>
    public Zalvevex.DelayedGameStateChangeComponent delayedGameStateChange { get { return (Zalvevex.DelayedGameStateChangeComponent)GetComponent(CoreComponentsLookup.DelayedGameStateChange); } }
    public bool hasDelayedGameStateChange { get { return HasComponent(CoreComponentsLookup.DelayedGameStateChange); } }

    /// <summary>
    /// AddComponent throws if a delayed change is already pending on this entity.
    /// </summary>
    public void AddDelayedGameStateChange(Zalvevex.GameState newTargetState)
    {
        var index = CoreComponentsLookup.DelayedGameStateChange;
        var component = (Zalvevex.DelayedGameStateChangeComponent)CreateComponent(index, typeof(Zalvevex.DelayedGameStateChangeComponent));
        component.targetState = newTargetState;
        AddComponent(index, component);
    }

    public void ReplaceDelayedGameStateChange(Zalvevex.GameState newTargetState)
    {
        var index = CoreComponentsLookup.DelayedGameStateChange;
        var component = (Zalvevex.DelayedGameStateChangeComponent)CreateComponent(index, typeof(Zalvevex.DelayedGameStateChangeComponent));
        component.targetState = newTargetState;
        ReplaceComponent(index, component);
    }

    public void RemoveDelayedGameStateChange()
    {
        RemoveComponent(CoreComponentsLookup.DelayedGameStateChange);
    }

    /// <summary>
    /// Like the game-state slot above, this one holds a single pending ReviveState target.
    /// </summary>
    public Zalvevex.Revive.DelayedReviveStateChangeComponent delayedReviveStateChange { get { return (Zalvevex.Revive.DelayedReviveStateChangeComponent)GetComponent(CoreComponentsLookup.DelayedReviveStateChange); } }
    public bool hasDelayedReviveStateChange { get { return HasComponent(CoreComponentsLookup.DelayedReviveStateChange); } }

    /// <summary>
    /// Adding while a revive change is pending throws; use ReplaceDelayedReviveStateChange to
    /// overwrite the pending target.
    /// </summary>
    public void AddDelayedReviveStateChange(Zalvevex.Revive.ReviveState newTargetState)
    {
        var index = CoreComponentsLookup.DelayedReviveStateChange;
        var component = (Zalvevex.Revive.DelayedReviveStateChangeComponent)CreateComponent(index, typeof(Zalvevex.Revive.DelayedReviveStateChangeComponent));
        component.targetState = newTargetState;
        AddComponent(index, component);
    }

    public void ReplaceDelayedReviveStateChange(Zalvevex.Revive.ReviveState newTargetState)
    {
        var index = CoreComponentsLookup.DelayedReviveStateChange;
        var component = (Zalvevex.Revive.DelayedReviveStateChangeComponent)CreateComponent(index, typeof(Zalvevex.Revive.DelayedReviveStateChangeComponent));
        component.targetState = newTargetState;
        ReplaceComponent(index, component);
    }

    public void RemoveDelayedReviveStateChange()
    {
        RemoveComponent(CoreComponentsLookup.DelayedReviveStateChange);
    }

    /// <summary>
    /// The target is a CoreEntity reference kept as given, so it names the same entity object until
    /// replaced or removed.
    /// </summary>
    public Zalvevex.Movement.Destination.DestinationTargetEntityComponent destinationTargetEntity { get { return (Zalvevex.Movement.Destination.DestinationTargetEntityComponent)GetComponent(CoreComponentsLookup.DestinationTargetEntity); } }
    public bool hasDestinationTargetEntity { get { return HasComponent(CoreComponentsLookup.DestinationTargetEntity); } }

    /// <summary>
    /// AddComponent throws if this entity already has a destination target.
    /// </summary>
    public void AddDestinationTargetEntity(CoreEntity newTarget)
    {
        var index = CoreComponentsLookup.DestinationTargetEntity;
        var component = (Zalvevex.Movement.Destination.DestinationTargetEntityComponent)CreateComponent(index, typeof(Zalvevex.Movement.Destination.DestinationTargetEntityComponent));
        component.target = newTarget;
        AddComponent(index, component);
    }

    /// <summary>
    /// Passing a new entity swaps the whole component, so observers of the slot are told even when
    /// the target is unchanged.
    /// </summary>
    public void ReplaceDestinationTargetEntity(CoreEntity newTarget)
    {
        var index = CoreComponentsLookup.DestinationTargetEntity;
        var component = (Zalvevex.Movement.Destination.DestinationTargetEntityComponent)CreateComponent(index, typeof(Zalvevex.Movement.Destination.DestinationTargetEntityComponent));
        component.target = newTarget;
        ReplaceComponent(index, component);
    }

    public void RemoveDestinationTargetEntity()
    {
        RemoveComponent(CoreComponentsLookup.DestinationTargetEntity);
    }

    /// <summary>
    /// Fallback instance for the flag exposed as flagDestroy; it is shared by every entity set
    /// while the pool is empty.
    /// </summary>
    private static readonly Zalvevex.DestroyComponent destroyComponent = new Zalvevex.DestroyComponent();

    public bool flagDestroy
    {
        get { return HasComponent(CoreComponentsLookup.Destroy); }
        set
        {
            // Setting flagDestroy = true a second time sees the flag already present and does
            // nothing, so it never calls AddComponent twice.
            if (value != flagDestroy)
            {
                var index = CoreComponentsLookup.Destroy;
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
                    // Clearing the flag removes the component and pushes the instance, possibly
                    // the shared one, into the pool.
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Read the count only when hasEnemiesKilledCount is true, since the getter throws otherwise.
    /// </summary>
    public Zalvevex.Combat.EnemiesKilledCountComponent enemiesKilledCount { get { return (Zalvevex.Combat.EnemiesKilledCountComponent)GetComponent(CoreComponentsLookup.EnemiesKilledCount); } }
    public bool hasEnemiesKilledCount { get { return HasComponent(CoreComponentsLookup.EnemiesKilledCount); } }

    /// <summary>
    /// AddEnemiesKilledCount throws on an entity that already has a count.
    /// </summary>
    public void AddEnemiesKilledCount(int newValue)
    {
        var index = CoreComponentsLookup.EnemiesKilledCount;
        var component = (Zalvevex.Combat.EnemiesKilledCountComponent)CreateComponent(index, typeof(Zalvevex.Combat.EnemiesKilledCountComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// To count up, read the current value, for example 4, and call ReplaceEnemiesKilledCount(5).
    /// Replace also serves as the first write when the slot is empty.
    /// </summary>
    public void ReplaceEnemiesKilledCount(int newValue)
    {
        var index = CoreComponentsLookup.EnemiesKilledCount;
        var component = (Zalvevex.Combat.EnemiesKilledCountComponent)CreateComponent(index, typeof(Zalvevex.Combat.EnemiesKilledCountComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveEnemiesKilledCount()
    {
        RemoveComponent(CoreComponentsLookup.EnemiesKilledCount);
    }

    /// <summary>
    /// Shared fallback instance for isEnemy when the pool has none.
    /// </summary>
    private static readonly Zalvevex.Combat.EnemyComponent enemyComponent = new Zalvevex.Combat.EnemyComponent();

    public bool isEnemy
    {
        get { return HasComponent(CoreComponentsLookup.Enemy); }
        set
        {
            // Only a change of state reaches the component calls below; repeating the current
            // value is a no-op.
            if (value != isEnemy)
            {
                var index = CoreComponentsLookup.Enemy;
                if (value)
                {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : enemyComponent;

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
    /// The getter throws on an empty slot, so check hasEnemyCollision first.
    /// </summary>
    public Zalvevex.Combat.EnemyCollisionComponent enemyCollision { get { return (Zalvevex.Combat.EnemyCollisionComponent)GetComponent(CoreComponentsLookup.EnemyCollision); } }
    public bool hasEnemyCollision { get { return HasComponent(CoreComponentsLookup.EnemyCollision); } }

    /// <summary>
    /// enemyActor is set first and otherActor second. Swapping the arguments stores them the other
    /// way round, and nothing here tells the two apart.
    /// </summary>
    public void AddEnemyCollision(Zalvevex.IActor newEnemyActor, Zalvevex.IActor newOtherActor)
    {
        var index = CoreComponentsLookup.EnemyCollision;
        var component = (Zalvevex.Combat.EnemyCollisionComponent)CreateComponent(index, typeof(Zalvevex.Combat.EnemyCollisionComponent));
        component.enemyActor = newEnemyActor;
        component.otherActor = newOtherActor;
        AddComponent(index, component);
    }

    /// <summary>
    /// Both actors are written again, so changing one means passing the other back in.
    /// </summary>
    public void ReplaceEnemyCollision(Zalvevex.IActor newEnemyActor, Zalvevex.IActor newOtherActor)
    {
        var index = CoreComponentsLookup.EnemyCollision;
        var component = (Zalvevex.Combat.EnemyCollisionComponent)CreateComponent(index, typeof(Zalvevex.Combat.EnemyCollisionComponent));
        component.enemyActor = newEnemyActor;
        component.otherActor = newOtherActor;
        ReplaceComponent(index, component);
    }

    public void RemoveEnemyCollision()
    {
        RemoveComponent(CoreComponentsLookup.EnemyCollision);
    }

    /// <summary>
    /// One listener per entity: Add throws if one is already present, and Replace drops the
    /// previous one. The falling-listener slot, by contrast, keeps a list.
    /// </summary>
    public Zalvevex.Combat.EnemyFocusedListenerComponent enemyFocusedListener { get { return (Zalvevex.Combat.EnemyFocusedListenerComponent)GetComponent(CoreComponentsLookup.EnemyFocusedListener); } }
    public bool hasEnemyFocusedListener { get { return HasComponent(CoreComponentsLookup.EnemyFocusedListener); } }

    /// <summary>
    /// Stores the listener reference as given in the instance field.
    /// </summary>
    public void AddEnemyFocusedListener(Zalvevex.Combat.IEnemyFocusedListener newInstance)
    {
        var index = CoreComponentsLookup.EnemyFocusedListener;
        var component = (Zalvevex.Combat.EnemyFocusedListenerComponent)CreateComponent(index, typeof(Zalvevex.Combat.EnemyFocusedListenerComponent));
        component.instance = newInstance;
        AddComponent(index, component);
    }

    public void ReplaceEnemyFocusedListener(Zalvevex.Combat.IEnemyFocusedListener newInstance)
    {
        var index = CoreComponentsLookup.EnemyFocusedListener;
        var component = (Zalvevex.Combat.EnemyFocusedListenerComponent)CreateComponent(index, typeof(Zalvevex.Combat.EnemyFocusedListenerComponent));
        component.instance = newInstance;
        ReplaceComponent(index, component);
    }

    public void RemoveEnemyFocusedListener()
    {
        RemoveComponent(CoreComponentsLookup.EnemyFocusedListener);
    }

    /// <summary>
    /// This slot's field is named listener rather than instance; it still holds a single reference.
    /// </summary>
    public Zalvevex.Combat.EnemyKilledListenerComponent enemyKilledListener { get { return (Zalvevex.Combat.EnemyKilledListenerComponent)GetComponent(CoreComponentsLookup.EnemyKilledListener); } }
    public bool hasEnemyKilledListener { get { return HasComponent(CoreComponentsLookup.EnemyKilledListener); } }

    /// <summary>
    /// Adding a second listener throws; to swap listeners, call ReplaceEnemyKilledListener, which
    /// replaces the old one.
    /// </summary>
    public void AddEnemyKilledListener(Zalvevex.Combat.IEnemyKilledListener newListener)
    {
        var index = CoreComponentsLookup.EnemyKilledListener;
        var component = (Zalvevex.Combat.EnemyKilledListenerComponent)CreateComponent(index, typeof(Zalvevex.Combat.EnemyKilledListenerComponent));
        component.listener = newListener;
        AddComponent(index, component);
    }

    public void ReplaceEnemyKilledListener(Zalvevex.Combat.IEnemyKilledListener newListener)
    {
        var index = CoreComponentsLookup.EnemyKilledListener;
        var component = (Zalvevex.Combat.EnemyKilledListenerComponent)CreateComponent(index, typeof(Zalvevex.Combat.EnemyKilledListenerComponent));
        component.listener = newListener;
        ReplaceComponent(index, component);
    }

    public void RemoveEnemyKilledListener()
    {
        RemoveComponent(CoreComponentsLookup.EnemyKilledListener);
    }

    /// <summary>
    /// Single-listener slot, field listener; check hasEnemyMovingListener before reading it.
    /// </summary>
    public Zalvevex.Combat.EnemyMovingListenerComponent enemyMovingListener { get { return (Zalvevex.Combat.EnemyMovingListenerComponent)GetComponent(CoreComponentsLookup.EnemyMovingListener); } }
    public bool hasEnemyMovingListener { get { return HasComponent(CoreComponentsLookup.EnemyMovingListener); } }

    /// <summary>
    /// AddComponent throws if a moving listener is already attached.
    /// </summary>
    public void AddEnemyMovingListener(Zalvevex.Combat.IEnemyMovingListener newListener)
    {
        var index = CoreComponentsLookup.EnemyMovingListener;
        var component = (Zalvevex.Combat.EnemyMovingListenerComponent)CreateComponent(index, typeof(Zalvevex.Combat.EnemyMovingListenerComponent));
        component.listener = newListener;
        AddComponent(index, component);
    }

    public void ReplaceEnemyMovingListener(Zalvevex.Combat.IEnemyMovingListener newListener)
    {
        var index = CoreComponentsLookup.EnemyMovingListener;
        var component = (Zalvevex.Combat.EnemyMovingListenerComponent)CreateComponent(index, typeof(Zalvevex.Combat.EnemyMovingListenerComponent));
        component.listener = newListener;
        ReplaceComponent(index, component);
    }

    public void RemoveEnemyMovingListener()
    {
        RemoveComponent(CoreComponentsLookup.EnemyMovingListener);
    }

    /// <summary>
    /// The getter casts without a fallback, so pair it with hasEnemyType.
    /// </summary>
    public Zalvevex.Combat.EnemyTypeComponent enemyType { get { return (Zalvevex.Combat.EnemyTypeComponent)GetComponent(CoreComponentsLookup.EnemyType); } }
    public bool hasEnemyType { get { return HasComponent(CoreComponentsLookup.EnemyType); } }

    /// <summary>
    /// The Enemy value is stored in the value field; Add throws if the entity already has an enemy
    /// type.
    /// </summary>
    public void AddEnemyType(Zalvevex.Combat.Enemy newValue)
    {
        var index = CoreComponentsLookup.EnemyType;
        var component = (Zalvevex.Combat.EnemyTypeComponent)CreateComponent(index, typeof(Zalvevex.Combat.EnemyTypeComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceEnemyType(Zalvevex.Combat.Enemy newValue)
    {
        var index = CoreComponentsLookup.EnemyType;
        var component = (Zalvevex.Combat.EnemyTypeComponent)CreateComponent(index, typeof(Zalvevex.Combat.EnemyTypeComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveEnemyType()
    {
        RemoveComponent(CoreComponentsLookup.EnemyType);
    }

    /// <summary>
    /// Read amount only when hasExtraLifes is true, since the getter throws on an empty slot.
    /// </summary>
    public Zalvevex.Effect.ExtraLifes.ExtraLifesComponent extraLifes { get { return (Zalvevex.Effect.ExtraLifes.ExtraLifesComponent)GetComponent(CoreComponentsLookup.ExtraLifes); } }
    public bool hasExtraLifes { get { return HasComponent(CoreComponentsLookup.ExtraLifes); } }

    /// <summary>
    /// The amount is stored exactly as given, with no range check.
    /// </summary>
    public void AddExtraLifes(int newAmount)
    {
        var index = CoreComponentsLookup.ExtraLifes;
        var component = (Zalvevex.Effect.ExtraLifes.ExtraLifesComponent)CreateComponent(index, typeof(Zalvevex.Effect.ExtraLifes.ExtraLifesComponent));
        component.amount = newAmount;
        AddComponent(index, component);
    }

    /// <summary>
    /// For example, ReplaceExtraLifes(extraLifes.amount - 1) on 2 leaves 1, and on 0 it stores -1.
    /// </summary>
    public void ReplaceExtraLifes(int newAmount)
    {
        var index = CoreComponentsLookup.ExtraLifes;
        var component = (Zalvevex.Effect.ExtraLifes.ExtraLifesComponent)CreateComponent(index, typeof(Zalvevex.Effect.ExtraLifes.ExtraLifesComponent));
        component.amount = newAmount;
        ReplaceComponent(index, component);
    }

    public void RemoveExtraLifes()
    {
        RemoveComponent(CoreComponentsLookup.ExtraLifes);
    }

    /// <summary>
    /// Single listener in the instance field; Replace drops any previous one.
    /// </summary>
    public Zalvevex.Effect.ExtraLifes.ExtraLifesChangeListenerComponent extraLifesChangeListener { get { return (Zalvevex.Effect.ExtraLifes.ExtraLifesChangeListenerComponent)GetComponent(CoreComponentsLookup.ExtraLifesChangeListener); } }
    public bool hasExtraLifesChangeListener { get { return HasComponent(CoreComponentsLookup.ExtraLifesChangeListener); } }

    /// <summary>
    /// Throws when a change listener is already attached to this entity.
    /// </summary>
    public void AddExtraLifesChangeListener(Zalvevex.Effect.ExtraLifes.IExtraLifesChangeListener newInstance)
    {
        var index = CoreComponentsLookup.ExtraLifesChangeListener;
        var component = (Zalvevex.Effect.ExtraLifes.ExtraLifesChangeListenerComponent)CreateComponent(index, typeof(Zalvevex.Effect.ExtraLifes.ExtraLifesChangeListenerComponent));
        component.instance = newInstance;
        AddComponent(index, component);
    }

    public void ReplaceExtraLifesChangeListener(Zalvevex.Effect.ExtraLifes.IExtraLifesChangeListener newInstance)
    {
        var index = CoreComponentsLookup.ExtraLifesChangeListener;
        var component = (Zalvevex.Effect.ExtraLifes.ExtraLifesChangeListenerComponent)CreateComponent(index, typeof(Zalvevex.Effect.ExtraLifes.ExtraLifesChangeListenerComponent));
        component.instance = newInstance;
        ReplaceComponent(index, component);
    }

    public void RemoveExtraLifesChangeListener()
    {
        RemoveComponent(CoreComponentsLookup.ExtraLifesChangeListener);
    }

    /// <summary>
    /// The float is stored in the field speed.
    /// </summary>
    public Zalvevex.Movement.FaceDestinationComponent faceDestination { get { return (Zalvevex.Movement.FaceDestinationComponent)GetComponent(CoreComponentsLookup.FaceDestination); } }
    public bool hasFaceDestination { get { return HasComponent(CoreComponentsLookup.FaceDestination); } }

    /// <summary>
    /// AddFaceDestination throws if the entity already has one; ReplaceFaceDestination covers both
    /// cases.
    /// </summary>
    public void AddFaceDestination(float newSpeed)
    {
        var index = CoreComponentsLookup.FaceDestination;
        var component = (Zalvevex.Movement.FaceDestinationComponent)CreateComponent(index, typeof(Zalvevex.Movement.FaceDestinationComponent));
        component.speed = newSpeed;
        AddComponent(index, component);
    }

    public void ReplaceFaceDestination(float newSpeed)
    {
        var index = CoreComponentsLookup.FaceDestination;
        var component = (Zalvevex.Movement.FaceDestinationComponent)CreateComponent(index, typeof(Zalvevex.Movement.FaceDestinationComponent));
        component.speed = newSpeed;
        ReplaceComponent(index, component);
    }

    public void RemoveFaceDestination()
    {
        RemoveComponent(CoreComponentsLookup.FaceDestination);
    }

    /// <summary>
    /// Like faceDestination, this slot keeps one float in speed; read it only after
    /// hasFacingVelocity.
    /// </summary>
    public Zalvevex.Movement.FacingVelocityComponent facingVelocity { get { return (Zalvevex.Movement.FacingVelocityComponent)GetComponent(CoreComponentsLookup.FacingVelocity); } }
    public bool hasFacingVelocity { get { return HasComponent(CoreComponentsLookup.FacingVelocity); } }

    /// <summary>
    /// Every call sets speed, so a pooled instance never keeps a previous entity's speed.
    /// </summary>
    public void AddFacingVelocity(float newSpeed)
    {
        var index = CoreComponentsLookup.FacingVelocity;
        var component = (Zalvevex.Movement.FacingVelocityComponent)CreateComponent(index, typeof(Zalvevex.Movement.FacingVelocityComponent));
        component.speed = newSpeed;
        AddComponent(index, component);
    }

    public void ReplaceFacingVelocity(float newSpeed)
    {
        var index = CoreComponentsLookup.FacingVelocity;
        var component = (Zalvevex.Movement.FacingVelocityComponent)CreateComponent(index, typeof(Zalvevex.Movement.FacingVelocityComponent));
        component.speed = newSpeed;
        ReplaceComponent(index, component);
    }

    public void RemoveFacingVelocity()
    {
        RemoveComponent(CoreComponentsLookup.FacingVelocity);
    }

    /// <summary>
    /// Static fallback for isFalling, shared by all entities flagged while the slot's pool is
    /// empty.
    /// </summary>
    private static readonly Zalvevex.FallingComponent fallingComponent = new Zalvevex.FallingComponent();

    public bool isFalling
    {
        get { return HasComponent(CoreComponentsLookup.Falling); }
        set
        {
            // Redundant sets are filtered out here, before any AddComponent or RemoveComponent
            // call.
            if (value != isFalling)
            {
                var index = CoreComponentsLookup.Falling;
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
    /// The component's value is a List of IFallingListener, so one slot serves several listeners at
    /// once.
    /// </summary>
    public FallingListenerComponent fallingListener { get { return (FallingListenerComponent)GetComponent(CoreComponentsLookup.FallingListener); } }
    public bool hasFallingListener { get { return HasComponent(CoreComponentsLookup.FallingListener); } }

    /// <summary>
    /// Stores the given list object; the one-listener overloads below add to and remove from that
    /// same list.
    /// </summary>
    public void AddFallingListener(System.Collections.Generic.List<IFallingListener> newValue)
    {
        var index = CoreComponentsLookup.FallingListener;
        var component = (FallingListenerComponent)CreateComponent(index, typeof(FallingListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Passing the list already stored still fires the replace event; the single-listener helpers
    /// rely on this.
    /// </summary>
    public void ReplaceFallingListener(System.Collections.Generic.List<IFallingListener> newValue)
    {
        var index = CoreComponentsLookup.FallingListener;
        var component = (FallingListenerComponent)CreateComponent(index, typeof(FallingListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Drops the whole list at once; the overload that takes a listener removes only one.
    /// </summary>
    public void RemoveFallingListener()
    {
        RemoveComponent(CoreComponentsLookup.FallingListener);
    }

    /// <summary>
    /// Adds one listener to the list, starting a new list when there is none. The list is re-set
    /// through ReplaceFallingListener, so the change event fires even though the same list is kept.
    /// </summary>
    public void AddFallingListener(IFallingListener value)
    {
        // Reuses the stored list when there is one, so it grows in place. For example, with [a]
        // present, adding b gives [a, b] in the same list object.
        var listeners = hasFallingListener
            ? fallingListener.value
            : new System.Collections.Generic.List<IFallingListener>();
        // Duplicates are not checked: a listener added twice appears twice, and each
        // RemoveFallingListener call takes out one copy.
        listeners.Add(value);
        // Also works for the first listener, because ReplaceComponent adds the slot when it is
        // empty.
        ReplaceFallingListener(listeners);
    }

    /// <summary>
    /// Expects the listener component to be present. When the last listener goes, the component
    /// is removed unless removeComponentWhenEmpty is false.
    /// </summary>
    public void RemoveFallingListener(IFallingListener value, bool removeComponentWhenEmpty = true)
    {
        var listeners = fallingListener.value;
        // List.Remove takes out only the first match and ignores a listener that is not in the
        // list; the steps below run either way.
        listeners.Remove(value);
        // For example, [a] minus a leaves 0 entries, so the slot is removed. With
        // removeComponentWhenEmpty false, the empty list is kept and set again instead.
        if (removeComponentWhenEmpty && listeners.Count == 0)
        {
            RemoveFallingListener();
        }
        else
        {
            // Setting the same, now shorter, list again raises a replace event, so observers see
            // the removal.
            ReplaceFallingListener(listeners);
        }
    }

    /// <summary>
    /// Shared fallback instance for isForcedMovement.
    /// </summary>
    private static readonly Zalvevex.Movement.ForcedMovementComponent forcedMovementComponent = new Zalvevex.Movement.ForcedMovementComponent();

    public bool isForcedMovement
    {
        get { return HasComponent(CoreComponentsLookup.ForcedMovement); }
        set
        {
            // An unchanged value skips the branch, so toggling to the current state costs one
            // HasComponent check.
            if (value != isForcedMovement)
            {
                var index = CoreComponentsLookup.ForcedMovement;
                if (value)
                {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : forcedMovementComponent;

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
    /// Read only after hasFrenzyLevel, as the getter throws on an empty slot.
    /// </summary>
    public Zalvevex.GameInput.FrenzyLevelComponent frenzyLevel { get { return (Zalvevex.GameInput.FrenzyLevelComponent)GetComponent(CoreComponentsLookup.FrenzyLevel); } }
    public bool hasFrenzyLevel { get { return HasComponent(CoreComponentsLookup.FrenzyLevel); } }

    /// <summary>
    /// Add throws if a level is already present; raising the level later goes through
    /// ReplaceFrenzyLevel, for example from 1 to 2.
    /// </summary>
    public void AddFrenzyLevel(int newValue)
    {
        var index = CoreComponentsLookup.FrenzyLevel;
        var component = (Zalvevex.GameInput.FrenzyLevelComponent)CreateComponent(index, typeof(Zalvevex.GameInput.FrenzyLevelComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceFrenzyLevel(int newValue)
    {
        var index = CoreComponentsLookup.FrenzyLevel;
        var component = (Zalvevex.GameInput.FrenzyLevelComponent)CreateComponent(index, typeof(Zalvevex.GameInput.FrenzyLevelComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveFrenzyLevel()
    {
        RemoveComponent(CoreComponentsLookup.FrenzyLevel);
    }

    /// <summary>
    /// Single listener stored in the listener field.
    /// </summary>
    public Zalvevex.FrenzyLevelListenerComponent frenzyLevelListener { get { return (Zalvevex.FrenzyLevelListenerComponent)GetComponent(CoreComponentsLookup.FrenzyLevelListener); } }
    public bool hasFrenzyLevelListener { get { return HasComponent(CoreComponentsLookup.FrenzyLevelListener); } }

    /// <summary>
    /// A second Add on the same entity throws; Replace swaps the listener.
    /// </summary>
    public void AddFrenzyLevelListener(Zalvevex.IFrenzyLevelListener newListener)
    {
        var index = CoreComponentsLookup.FrenzyLevelListener;
        var component = (Zalvevex.FrenzyLevelListenerComponent)CreateComponent(index, typeof(Zalvevex.FrenzyLevelListenerComponent));
        component.listener = newListener;
        AddComponent(index, component);
    }

    public void ReplaceFrenzyLevelListener(Zalvevex.IFrenzyLevelListener newListener)
    {
        var index = CoreComponentsLookup.FrenzyLevelListener;
        var component = (Zalvevex.FrenzyLevelListenerComponent)CreateComponent(index, typeof(Zalvevex.FrenzyLevelListenerComponent));
        component.listener = newListener;
        ReplaceComponent(index, component);
    }

    public void RemoveFrenzyLevelListener()
    {
        RemoveComponent(CoreComponentsLookup.FrenzyLevelListener);
    }

    /// <summary>
    /// Check hasFrenzyTimer before reading; there is no default for an empty slot.
    /// </summary>
    public Zalvevex.GameInput.FrenzyTimerComponent frenzyTimer { get { return (Zalvevex.GameInput.FrenzyTimerComponent)GetComponent(CoreComponentsLookup.FrenzyTimer); } }
    public bool hasFrenzyTimer { get { return HasComponent(CoreComponentsLookup.FrenzyTimer); } }

    public void AddFrenzyTimer(float newValue)
    {
        var index = CoreComponentsLookup.FrenzyTimer;
        var component = (Zalvevex.GameInput.FrenzyTimerComponent)CreateComponent(index, typeof(Zalvevex.GameInput.FrenzyTimerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Works on an empty slot too, adding it. Writing frenzyTimer.value directly instead would skip
    /// the replace event.
    /// </summary>
    public void ReplaceFrenzyTimer(float newValue)
    {
        var index = CoreComponentsLookup.FrenzyTimer;
        var component = (Zalvevex.GameInput.FrenzyTimerComponent)CreateComponent(index, typeof(Zalvevex.GameInput.FrenzyTimerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveFrenzyTimer()
    {
        RemoveComponent(CoreComponentsLookup.FrenzyTimer);
    }

    /// <summary>
    /// Static fallback instance for isGrounded when the pool is empty.
    /// </summary>
    private static readonly Zalvevex.Combat.GroundedComponent groundedComponent = new Zalvevex.Combat.GroundedComponent();

    public bool isGrounded
    {
        get { return HasComponent(CoreComponentsLookup.Grounded); }
        set
        {
            // Skips the change when the flag is already in the requested state.
            if (value != isGrounded)
            {
                var index = CoreComponentsLookup.Grounded;
                if (value)
                {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : groundedComponent;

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
    /// Fallback shared by every entity flagged with isImmortalityActive while the pool is empty.
    /// </summary>
    private static readonly Zalvevex.Effect.Immortality.ImmortalityActiveComponent immortalityActiveComponent = new Zalvevex.Effect.Immortality.ImmortalityActiveComponent();

    public bool isImmortalityActive
    {
        get { return HasComponent(CoreComponentsLookup.ImmortalityActive); }
        set
        {
            // Setting the current value again makes no component call.
            if (value != isImmortalityActive)
            {
                var index = CoreComponentsLookup.ImmortalityActive;
                if (value)
                {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : immortalityActiveComponent;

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
    /// The getter throws on an empty slot; pair it with hasImmortalityView.
    /// </summary>
    public Zalvevex.Effect.Immortality.ImmortalityViewComponent immortalityView { get { return (Zalvevex.Effect.Immortality.ImmortalityViewComponent)GetComponent(CoreComponentsLookup.ImmortalityView); } }
    public bool hasImmortalityView { get { return HasComponent(CoreComponentsLookup.ImmortalityView); } }

    /// <summary>
    /// Stores the IIndicatorView reference in instance; Add throws if a view is already attached.
    /// </summary>
    public void AddImmortalityView(Zalvevex.Effect.Immortality.IIndicatorView newInstance)
    {
        var index = CoreComponentsLookup.ImmortalityView;
        var component = (Zalvevex.Effect.Immortality.ImmortalityViewComponent)CreateComponent(index, typeof(Zalvevex.Effect.Immortality.ImmortalityViewComponent));
        component.instance = newInstance;
        AddComponent(index, component);
    }

    public void ReplaceImmortalityView(Zalvevex.Effect.Immortality.IIndicatorView newInstance)
    {
        var index = CoreComponentsLookup.ImmortalityView;
        var component = (Zalvevex.Effect.Immortality.ImmortalityViewComponent)CreateComponent(index, typeof(Zalvevex.Effect.Immortality.ImmortalityViewComponent));
        component.instance = newInstance;
        ReplaceComponent(index, component);
    }

    public void RemoveImmortalityView()
    {
        RemoveComponent(CoreComponentsLookup.ImmortalityView);
    }

    /// <summary>
    /// Static fallback for isInputBlocked; nothing is written to it, so sharing it keeps no
    /// per-entity data.
    /// </summary>
    private static readonly Zalvevex.InputBlockedComponent inputBlockedComponent = new Zalvevex.InputBlockedComponent();

    public bool isInputBlocked
    {
        get { return HasComponent(CoreComponentsLookup.InputBlocked); }
        set
        {
            // Blocking twice or unblocking twice is a no-op, since only a change reaches Add or
            // Remove.
            if (value != isInputBlocked)
            {
                var index = CoreComponentsLookup.InputBlocked;
                if (value)
                {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : inputBlockedComponent;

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
    /// Shared fallback for isInvincibilityActive.
    /// </summary>
    private static readonly Zalvevex.Effect.Invincibility.InvincibilityActiveComponent invincibilityActiveComponent = new Zalvevex.Effect.Invincibility.InvincibilityActiveComponent();

    public bool isInvincibilityActive
    {
        get { return HasComponent(CoreComponentsLookup.InvincibilityActive); }
        set
        {
            // The guard filters out setting the state it already has.
            if (value != isInvincibilityActive)
            {
                var index = CoreComponentsLookup.InvincibilityActive;
                if (value)
                {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : invincibilityActiveComponent;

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
    /// Read only after hasInvincibilityView.
    /// </summary>
    public Zalvevex.Effect.Invincibility.InvincibilityViewComponent invincibilityView { get { return (Zalvevex.Effect.Invincibility.InvincibilityViewComponent)GetComponent(CoreComponentsLookup.InvincibilityView); } }
    public bool hasInvincibilityView { get { return HasComponent(CoreComponentsLookup.InvincibilityView); } }

    /// <summary>
    /// The view is stored as given; a second Add on the same entity throws.
    /// </summary>
    public void AddInvincibilityView(Zalvevex.Effect.Invincibility.IInvincibilityView newInstance)
    {
        var index = CoreComponentsLookup.InvincibilityView;
        var component = (Zalvevex.Effect.Invincibility.InvincibilityViewComponent)CreateComponent(index, typeof(Zalvevex.Effect.Invincibility.InvincibilityViewComponent));
        component.instance = newInstance;
        AddComponent(index, component);
    }

    public void ReplaceInvincibilityView(Zalvevex.Effect.Invincibility.IInvincibilityView newInstance)
    {
        var index = CoreComponentsLookup.InvincibilityView;
        var component = (Zalvevex.Effect.Invincibility.InvincibilityViewComponent)CreateComponent(index, typeof(Zalvevex.Effect.Invincibility.InvincibilityViewComponent));
        component.instance = newInstance;
        ReplaceComponent(index, component);
    }

    public void RemoveInvincibilityView()
    {
        RemoveComponent(CoreComponentsLookup.InvincibilityView);
    }

    /// <summary>
    /// The getter throws on an empty slot, so check hasKilled first.
    /// </summary>
    public Zalvevex.Combat.KilledComponent killed { get { return (Zalvevex.Combat.KilledComponent)GetComponent(CoreComponentsLookup.Killed); } }
    public bool hasKilled { get { return HasComponent(CoreComponentsLookup.Killed); } }

    /// <summary>
    /// Add throws on an entity that already holds killed, so a second kill needs ReplaceKilled or a
    /// hasKilled check first.
    /// </summary>
    public void AddKilled(Zalvevex.Combat.DamageType newDamageType)
    {
        var index = CoreComponentsLookup.Killed;
        var component = (Zalvevex.Combat.KilledComponent)CreateComponent(index, typeof(Zalvevex.Combat.KilledComponent));
        component.damageType = newDamageType;
        AddComponent(index, component);
    }

    public void ReplaceKilled(Zalvevex.Combat.DamageType newDamageType)
    {
        var index = CoreComponentsLookup.Killed;
        var component = (Zalvevex.Combat.KilledComponent)CreateComponent(index, typeof(Zalvevex.Combat.KilledComponent));
        component.damageType = newDamageType;
        ReplaceComponent(index, component);
    }

    public void RemoveKilled()
    {
        RemoveComponent(CoreComponentsLookup.Killed);
    }

    /// <summary>
    /// Read value only when hasKillsLeft is true.
    /// </summary>
    public Zalvevex.Effect.Invincibility.KillsLeftComponent killsLeft { get { return (Zalvevex.Effect.Invincibility.KillsLeftComponent)GetComponent(CoreComponentsLookup.KillsLeft); } }
    public bool hasKillsLeft { get { return HasComponent(CoreComponentsLookup.KillsLeft); } }

    public void AddKillsLeft(int newValue)
    {
        var index = CoreComponentsLookup.KillsLeft;
        var component = (Zalvevex.Effect.Invincibility.KillsLeftComponent)CreateComponent(index, typeof(Zalvevex.Effect.Invincibility.KillsLeftComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// For example, with 3 left, ReplaceKillsLeft(2) stores 2 and notifies observers; the value is
    /// stored with no range check.
    /// </summary>
    public void ReplaceKillsLeft(int newValue)
    {
        var index = CoreComponentsLookup.KillsLeft;
        var component = (Zalvevex.Effect.Invincibility.KillsLeftComponent)CreateComponent(index, typeof(Zalvevex.Effect.Invincibility.KillsLeftComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveKillsLeft()
    {
        RemoveComponent(CoreComponentsLookup.KillsLeft);
    }

    /// <summary>
    /// Two fields travel together here: the level entity and its view.
    /// </summary>
    public Zalvevex.Combat.LevelViewComponent levelView { get { return (Zalvevex.Combat.LevelViewComponent)GetComponent(CoreComponentsLookup.LevelView); } }
    public bool hasLevelView { get { return HasComponent(CoreComponentsLookup.LevelView); } }

    /// <summary>
    /// Sets levelEntity and instance on every call, so a pooled component never mixes one entity's
    /// level with another's view.
    /// </summary>
    public void AddLevelView(CoreEntity newLevelEntity, Zalvevex.Combat.ILevelView newInstance)
    {
        var index = CoreComponentsLookup.LevelView;
        var component = (Zalvevex.Combat.LevelViewComponent)CreateComponent(index, typeof(Zalvevex.Combat.LevelViewComponent));
        component.levelEntity = newLevelEntity;
        component.instance = newInstance;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replace must supply both fields, so changing only the view means passing the current
    /// levelEntity back in.
    /// </summary>
    public void ReplaceLevelView(CoreEntity newLevelEntity, Zalvevex.Combat.ILevelView newInstance)
    {
        var index = CoreComponentsLookup.LevelView;
        var component = (Zalvevex.Combat.LevelViewComponent)CreateComponent(index, typeof(Zalvevex.Combat.LevelViewComponent));
        component.levelEntity = newLevelEntity;
        component.instance = newInstance;
        ReplaceComponent(index, component);
    }

    public void RemoveLevelView()
    {
        RemoveComponent(CoreComponentsLookup.LevelView);
    }

    /// <summary>
    /// Shared fallback instance for isLevelViewDisabled.
    /// </summary>
    private static readonly Zalvevex.Combat.LevelViewDisabledComponent levelViewDisabledComponent = new Zalvevex.Combat.LevelViewDisabledComponent();

    public bool isLevelViewDisabled
    {
        get { return HasComponent(CoreComponentsLookup.LevelViewDisabled); }
        set
        {
            // Repeating the current state leaves the slot untouched.
            if (value != isLevelViewDisabled)
            {
                var index = CoreComponentsLookup.LevelViewDisabled;
                if (value)
                {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : levelViewDisabledComponent;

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
    /// The target is typed as IPositionEntity, so any entity type implementing it can be given,
    /// including a CoreEntity, which declares that interface.
    /// </summary>
    public Zalvevex.Actor.LockPositionComponent lockPosition { get { return (Zalvevex.Actor.LockPositionComponent)GetComponent(CoreComponentsLookup.LockPosition); } }
    public bool hasLockPosition { get { return HasComponent(CoreComponentsLookup.LockPosition); } }

    /// <summary>
    /// Keeps the reference as given; AddComponent throws if a lock is already present.
    /// </summary>
    public void AddLockPosition(IPositionEntity newTarget)
    {
        var index = CoreComponentsLookup.LockPosition;
        var component = (Zalvevex.Actor.LockPositionComponent)CreateComponent(index, typeof(Zalvevex.Actor.LockPositionComponent));
        component.target = newTarget;
        AddComponent(index, component);
    }

    public void ReplaceLockPosition(IPositionEntity newTarget)
    {
        var index = CoreComponentsLookup.LockPosition;
        var component = (Zalvevex.Actor.LockPositionComponent)CreateComponent(index, typeof(Zalvevex.Actor.LockPositionComponent));
        component.target = newTarget;
        ReplaceComponent(index, component);
    }

    public void RemoveLockPosition()
    {
        RemoveComponent(CoreComponentsLookup.LockPosition);
    }

    /// <summary>
    /// Check hasMaxVelocity before reading; there is no fallback value.
    /// </summary>
    public Zalvevex.Movement.MaxVelocityComponent maxVelocity { get { return (Zalvevex.Movement.MaxVelocityComponent)GetComponent(CoreComponentsLookup.MaxVelocity); } }
    public bool hasMaxVelocity { get { return HasComponent(CoreComponentsLookup.MaxVelocity); } }

    /// <summary>
    /// AddMaxVelocity throws on a second call; ReplaceMaxVelocity covers both an empty and a filled
    /// slot.
    /// </summary>
    public void AddMaxVelocity(float newValue)
    {
        var index = CoreComponentsLookup.MaxVelocity;
        var component = (Zalvevex.Movement.MaxVelocityComponent)CreateComponent(index, typeof(Zalvevex.Movement.MaxVelocityComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceMaxVelocity(float newValue)
    {
        var index = CoreComponentsLookup.MaxVelocity;
        var component = (Zalvevex.Movement.MaxVelocityComponent)CreateComponent(index, typeof(Zalvevex.Movement.MaxVelocityComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveMaxVelocity()
    {
        RemoveComponent(CoreComponentsLookup.MaxVelocity);
    }

    /// <summary>
    /// The float lives in the field delay.
    /// </summary>
    public Zalvevex.Movement.MoveDelayComponent moveDelay { get { return (Zalvevex.Movement.MoveDelayComponent)GetComponent(CoreComponentsLookup.MoveDelay); } }
    public bool hasMoveDelay { get { return HasComponent(CoreComponentsLookup.MoveDelay); } }

    /// <summary>
    /// Add throws if a move delay is already set on the entity.
    /// </summary>
    public void AddMoveDelay(float newDelay)
    {
        var index = CoreComponentsLookup.MoveDelay;
        var component = (Zalvevex.Movement.MoveDelayComponent)CreateComponent(index, typeof(Zalvevex.Movement.MoveDelayComponent));
        component.delay = newDelay;
        AddComponent(index, component);
    }

    public void ReplaceMoveDelay(float newDelay)
    {
        var index = CoreComponentsLookup.MoveDelay;
        var component = (Zalvevex.Movement.MoveDelayComponent)CreateComponent(index, typeof(Zalvevex.Movement.MoveDelayComponent));
        component.delay = newDelay;
        ReplaceComponent(index, component);
    }

    public void RemoveMoveDelay()
    {
        RemoveComponent(CoreComponentsLookup.MoveDelay);
    }

    /// <summary>
    /// This slot's field is also named delay, separate from moveDelay's.
    /// </summary>
    public Zalvevex.Movement.MoveExpositionComponent moveExposition { get { return (Zalvevex.Movement.MoveExpositionComponent)GetComponent(CoreComponentsLookup.MoveExposition); } }
    public bool hasMoveExposition { get { return HasComponent(CoreComponentsLookup.MoveExposition); } }

    /// <summary>
    /// Add throws if the entity already has one; Replace overwrites it.
    /// </summary>
    public void AddMoveExposition(float newDelay)
    {
        var index = CoreComponentsLookup.MoveExposition;
        var component = (Zalvevex.Movement.MoveExpositionComponent)CreateComponent(index, typeof(Zalvevex.Movement.MoveExpositionComponent));
        component.delay = newDelay;
        AddComponent(index, component);
    }

    public void ReplaceMoveExposition(float newDelay)
    {
        var index = CoreComponentsLookup.MoveExposition;
        var component = (Zalvevex.Movement.MoveExpositionComponent)CreateComponent(index, typeof(Zalvevex.Movement.MoveExpositionComponent));
        component.delay = newDelay;
        ReplaceComponent(index, component);
    }

    public void RemoveMoveExposition()
    {
        RemoveComponent(CoreComponentsLookup.MoveExposition);
    }

    /// <summary>
    /// The float lives in the field time; read it only after hasMoveExpositionTimer.
    /// </summary>
    public Zalvevex.Movement.MoveExpositionTimerComponent moveExpositionTimer { get { return (Zalvevex.Movement.MoveExpositionTimerComponent)GetComponent(CoreComponentsLookup.MoveExpositionTimer); } }
    public bool hasMoveExpositionTimer { get { return HasComponent(CoreComponentsLookup.MoveExpositionTimer); } }

    public void AddMoveExpositionTimer(float newTime)
    {
        var index = CoreComponentsLookup.MoveExpositionTimer;
        var component = (Zalvevex.Movement.MoveExpositionTimerComponent)CreateComponent(index, typeof(Zalvevex.Movement.MoveExpositionTimerComponent));
        component.time = newTime;
        AddComponent(index, component);
    }

    /// <summary>
    /// Works on an empty slot as well. Updating time through Replace rather than by a direct write
    /// is what makes observers see the change.
    /// </summary>
    public void ReplaceMoveExpositionTimer(float newTime)
    {
        var index = CoreComponentsLookup.MoveExpositionTimer;
        var component = (Zalvevex.Movement.MoveExpositionTimerComponent)CreateComponent(index, typeof(Zalvevex.Movement.MoveExpositionTimerComponent));
        component.time = newTime;
        ReplaceComponent(index, component);
    }

    public void RemoveMoveExpositionTimer()
    {
        RemoveComponent(CoreComponentsLookup.MoveExpositionTimer);
    }

    /// <summary>
    /// Single listener in instance; check hasMoveInPlaceListener before reading.
    /// </summary>
    public Zalvevex.MoveInPlaceListenerComponent moveInPlaceListener { get { return (Zalvevex.MoveInPlaceListenerComponent)GetComponent(CoreComponentsLookup.MoveInPlaceListener); } }
    public bool hasMoveInPlaceListener { get { return HasComponent(CoreComponentsLookup.MoveInPlaceListener); } }

    /// <summary>
    /// Adding a second listener throws; use Replace to swap it.
    /// </summary>
    public void AddMoveInPlaceListener(Zalvevex.IMoveInPlaceListener newInstance)
    {
        var index = CoreComponentsLookup.MoveInPlaceListener;
        var component = (Zalvevex.MoveInPlaceListenerComponent)CreateComponent(index, typeof(Zalvevex.MoveInPlaceListenerComponent));
        component.instance = newInstance;
        AddComponent(index, component);
    }

    public void ReplaceMoveInPlaceListener(Zalvevex.IMoveInPlaceListener newInstance)
    {
        var index = CoreComponentsLookup.MoveInPlaceListener;
        var component = (Zalvevex.MoveInPlaceListenerComponent)CreateComponent(index, typeof(Zalvevex.MoveInPlaceListenerComponent));
        component.instance = newInstance;
        ReplaceComponent(index, component);
    }

    public void RemoveMoveInPlaceListener()
    {
        RemoveComponent(CoreComponentsLookup.MoveInPlaceListener);
    }

    /// <summary>
    /// Read only after hasMovementDestination, as the getter throws on an empty slot.
    /// </summary>
    public Zalvevex.Movement.MovementDestinationComponent movementDestination { get { return (Zalvevex.Movement.MovementDestinationComponent)GetComponent(CoreComponentsLookup.MovementDestination); } }
    public bool hasMovementDestination { get { return HasComponent(CoreComponentsLookup.MovementDestination); } }

    /// <summary>
    /// Vector3 is a struct, so the component keeps its own copy, and later changes to the caller's
    /// variable do not reach it.
    /// </summary>
    public void AddMovementDestination(UnityEngine.Vector3 newValue)
    {
        var index = CoreComponentsLookup.MovementDestination;
        var component = (Zalvevex.Movement.MovementDestinationComponent)CreateComponent(index, typeof(Zalvevex.Movement.MovementDestinationComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceMovementDestination(UnityEngine.Vector3 newValue)
    {
        var index = CoreComponentsLookup.MovementDestination;
        var component = (Zalvevex.Movement.MovementDestinationComponent)CreateComponent(index, typeof(Zalvevex.Movement.MovementDestinationComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveMovementDestination()
    {
        RemoveComponent(CoreComponentsLookup.MovementDestination);
    }

    /// <summary>
    /// Read only after hasMovementDirection; the stored vector is a copy.
    /// </summary>
    public Zalvevex.Movement.MovementDirectionComponent movementDirection { get { return (Zalvevex.Movement.MovementDirectionComponent)GetComponent(CoreComponentsLookup.MovementDirection); } }
    public bool hasMovementDirection { get { return HasComponent(CoreComponentsLookup.MovementDirection); } }

    public void AddMovementDirection(UnityEngine.Vector3 newValue)
    {
        var index = CoreComponentsLookup.MovementDirection;
        var component = (Zalvevex.Movement.MovementDirectionComponent)CreateComponent(index, typeof(Zalvevex.Movement.MovementDirectionComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// A new component is passed even for the same vector, so observers see a replacement on every
    /// call.
    /// </summary>
    public void ReplaceMovementDirection(UnityEngine.Vector3 newValue)
    {
        var index = CoreComponentsLookup.MovementDirection;
        var component = (Zalvevex.Movement.MovementDirectionComponent)CreateComponent(index, typeof(Zalvevex.Movement.MovementDirectionComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveMovementDirection()
    {
        RemoveComponent(CoreComponentsLookup.MovementDirection);
    }

    /// <summary>
    /// The getter throws on an empty slot, so check hasMovementEase first.
    /// </summary>
    public Zalvevex.Movement.MovementEaseComponent movementEase { get { return (Zalvevex.Movement.MovementEaseComponent)GetComponent(CoreComponentsLookup.MovementEase); } }
    public bool hasMovementEase { get { return HasComponent(CoreComponentsLookup.MovementEase); } }

    /// <summary>
    /// DOTween's Ease is an enum, so the value is copied into the component.
    /// </summary>
    public void AddMovementEase(DG.Tweening.Ease newValue)
    {
        var index = CoreComponentsLookup.MovementEase;
        var component = (Zalvevex.Movement.MovementEaseComponent)CreateComponent(index, typeof(Zalvevex.Movement.MovementEaseComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceMovementEase(DG.Tweening.Ease newValue)
    {
        var index = CoreComponentsLookup.MovementEase;
        var component = (Zalvevex.Movement.MovementEaseComponent)CreateComponent(index, typeof(Zalvevex.Movement.MovementEaseComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveMovementEase()
    {
        RemoveComponent(CoreComponentsLookup.MovementEase);
    }

    /// <summary>
    /// Holds an Entitas.IEntity, so the parent may be from any context, together with the strategy
    /// to apply.
    /// </summary>
    public Zalvevex.Actor.ParentComponent parent { get { return (Zalvevex.Actor.ParentComponent)GetComponent(CoreComponentsLookup.Parent); } }
    public bool hasParent { get { return HasComponent(CoreComponentsLookup.Parent); } }

    /// <summary>
    /// Sets entity and parentDestroyedStrategy on every call, so a reused pooled instance never
    /// keeps a previous strategy.
    /// </summary>
    public void AddParent(Entitas.IEntity newEntity, Zalvevex.Actor.ParentDestroyedStrategy newParentDestroyedStrategy)
    {
        var index = CoreComponentsLookup.Parent;
        var component = (Zalvevex.Actor.ParentComponent)CreateComponent(index, typeof(Zalvevex.Actor.ParentComponent));
        component.entity = newEntity;
        component.parentDestroyedStrategy = newParentDestroyedStrategy;
        AddComponent(index, component);
    }

    /// <summary>
    /// Both fields are written again, so changing only the strategy means passing the current
    /// entity back in.
    /// </summary>
    public void ReplaceParent(Entitas.IEntity newEntity, Zalvevex.Actor.ParentDestroyedStrategy newParentDestroyedStrategy)
    {
        var index = CoreComponentsLookup.Parent;
        var component = (Zalvevex.Actor.ParentComponent)CreateComponent(index, typeof(Zalvevex.Actor.ParentComponent));
        component.entity = newEntity;
        component.parentDestroyedStrategy = newParentDestroyedStrategy;
        ReplaceComponent(index, component);
    }

    public void RemoveParent()
    {
        RemoveComponent(CoreComponentsLookup.Parent);
    }

    /// <summary>
    /// Four fields travel together: looped, state, direction and points.
    /// </summary>
    public Zalvevex.Movement.PathComponent path { get { return (Zalvevex.Movement.PathComponent)GetComponent(CoreComponentsLookup.Path); } }
    public bool hasPath { get { return HasComponent(CoreComponentsLookup.Path); } }

    /// <summary>
    /// looped, state and direction are copied, but points stores the caller's array itself. For
    /// example, after AddPath(false, 0, 1, pts), changing pts[0] changes the component's first
    /// point without any event.
    /// </summary>
    public void AddPath(bool newLooped, int newState, int newDirection, UnityEngine.Vector3[] newPoints)
    {
        var index = CoreComponentsLookup.Path;
        var component = (Zalvevex.Movement.PathComponent)CreateComponent(index, typeof(Zalvevex.Movement.PathComponent));
        component.looped = newLooped;
        component.state = newState;
        component.direction = newDirection;
        component.points = newPoints;
        AddComponent(index, component);
    }

    /// <summary>
    /// Every field must be passed again; to move state on, pass the current looped, direction and
    /// points with the new state.
    /// </summary>
    public void ReplacePath(bool newLooped, int newState, int newDirection, UnityEngine.Vector3[] newPoints)
    {
        var index = CoreComponentsLookup.Path;
        var component = (Zalvevex.Movement.PathComponent)CreateComponent(index, typeof(Zalvevex.Movement.PathComponent));
        component.looped = newLooped;
        component.state = newState;
        component.direction = newDirection;
        component.points = newPoints;
        ReplaceComponent(index, component);
    }

    public void RemovePath()
    {
        RemoveComponent(CoreComponentsLookup.Path);
    }

    /// <summary>
    /// Single listener in the listener field; check hasPathExpositionListener before reading.
    /// </summary>
    public Zalvevex.Movement.PathExpositionListenerComponent pathExpositionListener { get { return (Zalvevex.Movement.PathExpositionListenerComponent)GetComponent(CoreComponentsLookup.PathExpositionListener); } }
    public bool hasPathExpositionListener { get { return HasComponent(CoreComponentsLookup.PathExpositionListener); } }

    /// <summary>
    /// AddComponent throws if this entity already has one.
    /// </summary>
    public void AddPathExpositionListener(Zalvevex.Movement.IPathExpositionListener newListener)
    {
        var index = CoreComponentsLookup.PathExpositionListener;
        var component = (Zalvevex.Movement.PathExpositionListenerComponent)CreateComponent(index, typeof(Zalvevex.Movement.PathExpositionListenerComponent));
        component.listener = newListener;
        AddComponent(index, component);
    }

    public void ReplacePathExpositionListener(Zalvevex.Movement.IPathExpositionListener newListener)
    {
        var index = CoreComponentsLookup.PathExpositionListener;
        var component = (Zalvevex.Movement.PathExpositionListenerComponent)CreateComponent(index, typeof(Zalvevex.Movement.PathExpositionListenerComponent));
        component.listener = newListener;
        ReplaceComponent(index, component);
    }

    public void RemovePathExpositionListener()
    {
        RemoveComponent(CoreComponentsLookup.PathExpositionListener);
    }

    /// <summary>
    /// owner is a CoreEntity reference, kept as given.
    /// </summary>
    public Zalvevex.Effect.Pickup.PickedComponent picked { get { return (Zalvevex.Effect.Pickup.PickedComponent)GetComponent(CoreComponentsLookup.Picked); } }
    public bool hasPicked { get { return HasComponent(CoreComponentsLookup.Picked); } }

    /// <summary>
    /// Add throws on an entity that already has picked; use a hasPicked check or ReplacePicked.
    /// </summary>
    public void AddPicked(CoreEntity newOwner)
    {
        var index = CoreComponentsLookup.Picked;
        var component = (Zalvevex.Effect.Pickup.PickedComponent)CreateComponent(index, typeof(Zalvevex.Effect.Pickup.PickedComponent));
        component.owner = newOwner;
        AddComponent(index, component);
    }

    public void ReplacePicked(CoreEntity newOwner)
    {
        var index = CoreComponentsLookup.Picked;
        var component = (Zalvevex.Effect.Pickup.PickedComponent)CreateComponent(index, typeof(Zalvevex.Effect.Pickup.PickedComponent));
        component.owner = newOwner;
        ReplaceComponent(index, component);
    }

    public void RemovePicked()
    {
        RemoveComponent(CoreComponentsLookup.Picked);
    }

    /// <summary>
    /// Static fallback instance for isPickup, shared while the pool is empty.
    /// </summary>
    private static readonly Zalvevex.Effect.Pickup.PickupComponent pickupComponent = new Zalvevex.Effect.Pickup.PickupComponent();

    public bool isPickup
    {
        get { return HasComponent(CoreComponentsLookup.Pickup); }
        set
        {
            // Only a change of state calls Add or Remove.
            if (value != isPickup)
            {
                var index = CoreComponentsLookup.Pickup;
                if (value)
                {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : pickupComponent;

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
    /// Read through pickupCollision only after hasPickupCollision.
    /// </summary>
    public Zalvevex.Effect.Pickup.PickupCollisionComponent pickupCollision { get { return (Zalvevex.Effect.Pickup.PickupCollisionComponent)GetComponent(CoreComponentsLookup.PickupCollision); } }
    public bool hasPickupCollision { get { return HasComponent(CoreComponentsLookup.PickupCollision); } }

    /// <summary>
    /// Sets pickupActor first and target second; both are assigned every time so a pooled instance
    /// keeps no earlier pair.
    /// </summary>
    public void AddPickupCollision(Zalvevex.IActor newPickupActor, Zalvevex.IActor newTarget)
    {
        var index = CoreComponentsLookup.PickupCollision;
        var component = (Zalvevex.Effect.Pickup.PickupCollisionComponent)CreateComponent(index, typeof(Zalvevex.Effect.Pickup.PickupCollisionComponent));
        component.pickupActor = newPickupActor;
        component.target = newTarget;
        AddComponent(index, component);
    }

    /// <summary>
    /// Both references are written again, so changing one means passing the other back in.
    /// </summary>
    public void ReplacePickupCollision(Zalvevex.IActor newPickupActor, Zalvevex.IActor newTarget)
    {
        var index = CoreComponentsLookup.PickupCollision;
        var component = (Zalvevex.Effect.Pickup.PickupCollisionComponent)CreateComponent(index, typeof(Zalvevex.Effect.Pickup.PickupCollisionComponent));
        component.pickupActor = newPickupActor;
        component.target = newTarget;
        ReplaceComponent(index, component);
    }

    public void RemovePickupCollision()
    {
        RemoveComponent(CoreComponentsLookup.PickupCollision);
    }

    /// <summary>
    /// The getter throws on an empty slot; pair it with hasPickupConfig.
    /// </summary>
    public Zalvevex.Effect.Pickup.PickupConfigComponent pickupConfig { get { return (Zalvevex.Effect.Pickup.PickupConfigComponent)GetComponent(CoreComponentsLookup.PickupConfig); } }
    public bool hasPickupConfig { get { return HasComponent(CoreComponentsLookup.PickupConfig); } }

    /// <summary>
    /// Stores the Pickup object in configObject as given; a second Add throws.
    /// </summary>
    public void AddPickupConfig(Zalvevex.Effect.Pickup.Pickup newConfigObject)
    {
        var index = CoreComponentsLookup.PickupConfig;
        var component = (Zalvevex.Effect.Pickup.PickupConfigComponent)CreateComponent(index, typeof(Zalvevex.Effect.Pickup.PickupConfigComponent));
        component.configObject = newConfigObject;
        AddComponent(index, component);
    }

    public void ReplacePickupConfig(Zalvevex.Effect.Pickup.Pickup newConfigObject)
    {
        var index = CoreComponentsLookup.PickupConfig;
        var component = (Zalvevex.Effect.Pickup.PickupConfigComponent)CreateComponent(index, typeof(Zalvevex.Effect.Pickup.PickupConfigComponent));
        component.configObject = newConfigObject;
        ReplaceComponent(index, component);
    }

    public void RemovePickupConfig()
    {
        RemoveComponent(CoreComponentsLookup.PickupConfig);
    }

    /// <summary>
    /// Shared fallback instance for isPlayer.
    /// </summary>
    private static readonly Zalvevex.PlayerComponent playerComponent = new Zalvevex.PlayerComponent();

    public bool isPlayer
    {
        get { return HasComponent(CoreComponentsLookup.Player); }
        set
        {
            // Setting isPlayer to its current value does nothing.
            if (value != isPlayer)
            {
                var index = CoreComponentsLookup.Player;
                if (value)
                {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : playerComponent;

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
    /// Single listener in instance; check hasPlayerDamagedListener before reading.
    /// </summary>
    public Zalvevex.Effect.ExtraLifes.PlayerDamagedListenerComponent playerDamagedListener { get { return (Zalvevex.Effect.ExtraLifes.PlayerDamagedListenerComponent)GetComponent(CoreComponentsLookup.PlayerDamagedListener); } }
    public bool hasPlayerDamagedListener { get { return HasComponent(CoreComponentsLookup.PlayerDamagedListener); } }

    /// <summary>
    /// Add throws if a listener is already attached; Replace swaps it.
    /// </summary>
    public void AddPlayerDamagedListener(Zalvevex.Effect.ExtraLifes.IPlayerDamagedListener newInstance)
    {
        var index = CoreComponentsLookup.PlayerDamagedListener;
        var component = (Zalvevex.Effect.ExtraLifes.PlayerDamagedListenerComponent)CreateComponent(index, typeof(Zalvevex.Effect.ExtraLifes.PlayerDamagedListenerComponent));
        component.instance = newInstance;
        AddComponent(index, component);
    }

    public void ReplacePlayerDamagedListener(Zalvevex.Effect.ExtraLifes.IPlayerDamagedListener newInstance)
    {
        var index = CoreComponentsLookup.PlayerDamagedListener;
        var component = (Zalvevex.Effect.ExtraLifes.PlayerDamagedListenerComponent)CreateComponent(index, typeof(Zalvevex.Effect.ExtraLifes.PlayerDamagedListenerComponent));
        component.instance = newInstance;
        ReplaceComponent(index, component);
    }

    public void RemovePlayerDamagedListener()
    {
        RemoveComponent(CoreComponentsLookup.PlayerDamagedListener);
    }

    /// <summary>
    /// Single listener in the listener field.
    /// </summary>
    public Zalvevex.Player.PlayerKilledListenerComponent playerKilledListener { get { return (Zalvevex.Player.PlayerKilledListenerComponent)GetComponent(CoreComponentsLookup.PlayerKilledListener); } }
    public bool hasPlayerKilledListener { get { return HasComponent(CoreComponentsLookup.PlayerKilledListener); } }

    /// <summary>
    /// A second Add throws; ReplacePlayerKilledListener drops the previous listener.
    /// </summary>
    public void AddPlayerKilledListener(Zalvevex.Player.IPlayerKilledListener newListener)
    {
        var index = CoreComponentsLookup.PlayerKilledListener;
        var component = (Zalvevex.Player.PlayerKilledListenerComponent)CreateComponent(index, typeof(Zalvevex.Player.PlayerKilledListenerComponent));
        component.listener = newListener;
        AddComponent(index, component);
    }

    public void ReplacePlayerKilledListener(Zalvevex.Player.IPlayerKilledListener newListener)
    {
        var index = CoreComponentsLookup.PlayerKilledListener;
        var component = (Zalvevex.Player.PlayerKilledListenerComponent)CreateComponent(index, typeof(Zalvevex.Player.PlayerKilledListenerComponent));
        component.listener = newListener;
        ReplaceComponent(index, component);
    }

    public void RemovePlayerKilledListener()
    {
        RemoveComponent(CoreComponentsLookup.PlayerKilledListener);
    }

    /// <summary>
    /// This slot's field is spelt listner, as are its parameters.
    /// </summary>
    public Zalvevex.Player.PlayerMovementDestinationListenerComponent playerMovementDestinationListener { get { return (Zalvevex.Player.PlayerMovementDestinationListenerComponent)GetComponent(CoreComponentsLookup.PlayerMovementDestinationListener); } }
    public bool hasPlayerMovementDestinationListener { get { return HasComponent(CoreComponentsLookup.PlayerMovementDestinationListener); } }

    /// <summary>
    /// Add throws if one is already attached; Replace covers both cases.
    /// </summary>
    public void AddPlayerMovementDestinationListener(Zalvevex.Player.IPlayerMovementDestinationListener newListner)
    {
        var index = CoreComponentsLookup.PlayerMovementDestinationListener;
        var component = (Zalvevex.Player.PlayerMovementDestinationListenerComponent)CreateComponent(index, typeof(Zalvevex.Player.PlayerMovementDestinationListenerComponent));
        component.listner = newListner;
        AddComponent(index, component);
    }

    public void ReplacePlayerMovementDestinationListener(Zalvevex.Player.IPlayerMovementDestinationListener newListner)
    {
        var index = CoreComponentsLookup.PlayerMovementDestinationListener;
        var component = (Zalvevex.Player.PlayerMovementDestinationListenerComponent)CreateComponent(index, typeof(Zalvevex.Player.PlayerMovementDestinationListenerComponent));
        component.listner = newListner;
        ReplaceComponent(index, component);
    }

    public void RemovePlayerMovementDestinationListener()
    {
        RemoveComponent(CoreComponentsLookup.PlayerMovementDestinationListener);
    }

    /// <summary>
    /// Single listener, also in a field named listner.
    /// </summary>
    public Zalvevex.Player.PlayerSpeedModifierListenerComponent playerSpeedModifierListener { get { return (Zalvevex.Player.PlayerSpeedModifierListenerComponent)GetComponent(CoreComponentsLookup.PlayerSpeedModifierListener); } }
    public bool hasPlayerSpeedModifierListener { get { return HasComponent(CoreComponentsLookup.PlayerSpeedModifierListener); } }

    /// <summary>
    /// Stores the reference as given; a second Add on the same entity throws.
    /// </summary>
    public void AddPlayerSpeedModifierListener(Zalvevex.Player.IPlayerSpeedModifierListener newListner)
    {
        var index = CoreComponentsLookup.PlayerSpeedModifierListener;
        var component = (Zalvevex.Player.PlayerSpeedModifierListenerComponent)CreateComponent(index, typeof(Zalvevex.Player.PlayerSpeedModifierListenerComponent));
        component.listner = newListner;
        AddComponent(index, component);
    }

    public void ReplacePlayerSpeedModifierListener(Zalvevex.Player.IPlayerSpeedModifierListener newListner)
    {
        var index = CoreComponentsLookup.PlayerSpeedModifierListener;
        var component = (Zalvevex.Player.PlayerSpeedModifierListenerComponent)CreateComponent(index, typeof(Zalvevex.Player.PlayerSpeedModifierListenerComponent));
        component.listner = newListner;
        ReplaceComponent(index, component);
    }

    public void RemovePlayerSpeedModifierListener()
    {
        RemoveComponent(CoreComponentsLookup.PlayerSpeedModifierListener);
    }

    /// <summary>
    /// Single listener in listner; check hasPlayerTileCoordsListener before reading.
    /// </summary>
    public Zalvevex.Player.PlayerTileCoordsListenerComponent playerTileCoordsListener { get { return (Zalvevex.Player.PlayerTileCoordsListenerComponent)GetComponent(CoreComponentsLookup.PlayerTileCoordsListener); } }
    public bool hasPlayerTileCoordsListener { get { return HasComponent(CoreComponentsLookup.PlayerTileCoordsListener); } }

    /// <summary>
    /// AddComponent throws if this entity already has a tile-coords listener.
    /// </summary>
    public void AddPlayerTileCoordsListener(IPlayerTileCoordsListener newListner)
    {
        var index = CoreComponentsLookup.PlayerTileCoordsListener;
        var component = (Zalvevex.Player.PlayerTileCoordsListenerComponent)CreateComponent(index, typeof(Zalvevex.Player.PlayerTileCoordsListenerComponent));
        component.listner = newListner;
        AddComponent(index, component);
    }

    public void ReplacePlayerTileCoordsListener(IPlayerTileCoordsListener newListner)
    {
        var index = CoreComponentsLookup.PlayerTileCoordsListener;
        var component = (Zalvevex.Player.PlayerTileCoordsListenerComponent)CreateComponent(index, typeof(Zalvevex.Player.PlayerTileCoordsListenerComponent));
        component.listner = newListner;
        ReplaceComponent(index, component);
    }

    public void RemovePlayerTileCoordsListener()
    {
        RemoveComponent(CoreComponentsLookup.PlayerTileCoordsListener);
    }

    /// <summary>
    /// Read only after hasPosition, since the getter throws on an empty slot.
    /// </summary>
    public Zalvevex.PositionComponent position { get { return (Zalvevex.PositionComponent)GetComponent(CoreComponentsLookup.Position); } }
    public bool hasPosition { get { return HasComponent(CoreComponentsLookup.Position); } }

    /// <summary>
    /// The Vector3 is copied in; changing position.value directly would skip the replace event that
    /// ReplacePosition raises.
    /// </summary>
    public void AddPosition(UnityEngine.Vector3 newValue)
    {
        var index = CoreComponentsLookup.Position;
        var component = (Zalvevex.PositionComponent)CreateComponent(index, typeof(Zalvevex.PositionComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// For example, ReplacePosition on an entity without a position adds one; on one that has it,
    /// observers get the old and new components.
    /// </summary>
    public void ReplacePosition(UnityEngine.Vector3 newValue)
    {
        var index = CoreComponentsLookup.Position;
        var component = (Zalvevex.PositionComponent)CreateComponent(index, typeof(Zalvevex.PositionComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemovePosition()
    {
        RemoveComponent(CoreComponentsLookup.Position);
    }

    /// <summary>
    /// Holds a GameObject reference, not a copy of it.
    /// </summary>
    public Zalvevex.PrefabComponent prefab { get { return (Zalvevex.PrefabComponent)GetComponent(CoreComponentsLookup.Prefab); } }
    public bool hasPrefab { get { return HasComponent(CoreComponentsLookup.Prefab); } }

    /// <summary>
    /// Add throws if a prefab is already set; Replace overwrites it.
    /// </summary>
    public void AddPrefab(UnityEngine.GameObject newValue)
    {
        var index = CoreComponentsLookup.Prefab;
        var component = (Zalvevex.PrefabComponent)CreateComponent(index, typeof(Zalvevex.PrefabComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplacePrefab(UnityEngine.GameObject newValue)
    {
        var index = CoreComponentsLookup.Prefab;
        var component = (Zalvevex.PrefabComponent)CreateComponent(index, typeof(Zalvevex.PrefabComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemovePrefab()
    {
        RemoveComponent(CoreComponentsLookup.Prefab);
    }

    /// <summary>
    /// Read only after hasPreviousMovementDestination.
    /// </summary>
    public Zalvevex.Movement.PreviousMovementDestinationComponent previousMovementDestination { get { return (Zalvevex.Movement.PreviousMovementDestinationComponent)GetComponent(CoreComponentsLookup.PreviousMovementDestination); } }
    public bool hasPreviousMovementDestination { get { return HasComponent(CoreComponentsLookup.PreviousMovementDestination); } }

    public void AddPreviousMovementDestination(UnityEngine.Vector3 newValue)
    {
        var index = CoreComponentsLookup.PreviousMovementDestination;
        var component = (Zalvevex.Movement.PreviousMovementDestinationComponent)CreateComponent(index, typeof(Zalvevex.Movement.PreviousMovementDestinationComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// The vector is copied, and observers see a replacement even when it equals the stored one.
    /// </summary>
    public void ReplacePreviousMovementDestination(UnityEngine.Vector3 newValue)
    {
        var index = CoreComponentsLookup.PreviousMovementDestination;
        var component = (Zalvevex.Movement.PreviousMovementDestinationComponent)CreateComponent(index, typeof(Zalvevex.Movement.PreviousMovementDestinationComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemovePreviousMovementDestination()
    {
        RemoveComponent(CoreComponentsLookup.PreviousMovementDestination);
    }

    /// <summary>
    /// The Projectile object is kept in the field config as given.
    /// </summary>
    public Zalvevex.Traps.ProjectileComponent projectile { get { return (Zalvevex.Traps.ProjectileComponent)GetComponent(CoreComponentsLookup.Projectile); } }
    public bool hasProjectile { get { return HasComponent(CoreComponentsLookup.Projectile); } }

    /// <summary>
    /// Adding to an entity that already has a projectile throws.
    /// </summary>
    public void AddProjectile(Zalvevex.Traps.Projectile newConfig)
    {
        var index = CoreComponentsLookup.Projectile;
        var component = (Zalvevex.Traps.ProjectileComponent)CreateComponent(index, typeof(Zalvevex.Traps.ProjectileComponent));
        component.config = newConfig;
        AddComponent(index, component);
    }

    public void ReplaceProjectile(Zalvevex.Traps.Projectile newConfig)
    {
        var index = CoreComponentsLookup.Projectile;
        var component = (Zalvevex.Traps.ProjectileComponent)CreateComponent(index, typeof(Zalvevex.Traps.ProjectileComponent));
        component.config = newConfig;
        ReplaceComponent(index, component);
    }

    public void RemoveProjectile()
    {
        RemoveComponent(CoreComponentsLookup.Projectile);
    }

    /// <summary>
    /// Static fallback for isRebuildBoard; with an empty pool, every flagged entity shares it.
    /// </summary>
    private static readonly Zalvevex.Revive.RebuildBoardComponent rebuildBoardComponent = new Zalvevex.Revive.RebuildBoardComponent();

    public bool isRebuildBoard
    {
        get { return HasComponent(CoreComponentsLookup.RebuildBoard); }
        set
        {
            // Repeating the current value makes no component call.
            if (value != isRebuildBoard)
            {
                var index = CoreComponentsLookup.RebuildBoard;
                if (value)
                {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : rebuildBoardComponent;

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
    /// Single listener in listener; check hasRebuildBoardListener first.
    /// </summary>
    public Zalvevex.Revive.RebuildBoardListenerComponent rebuildBoardListener { get { return (Zalvevex.Revive.RebuildBoardListenerComponent)GetComponent(CoreComponentsLookup.RebuildBoardListener); } }
    public bool hasRebuildBoardListener { get { return HasComponent(CoreComponentsLookup.RebuildBoardListener); } }

    /// <summary>
    /// A second Add throws; use Replace to change the listener.
    /// </summary>
    public void AddRebuildBoardListener(Zalvevex.Revive.IRebuildBoardListener newListener)
    {
        var index = CoreComponentsLookup.RebuildBoardListener;
        var component = (Zalvevex.Revive.RebuildBoardListenerComponent)CreateComponent(index, typeof(Zalvevex.Revive.RebuildBoardListenerComponent));
        component.listener = newListener;
        AddComponent(index, component);
    }

    public void ReplaceRebuildBoardListener(Zalvevex.Revive.IRebuildBoardListener newListener)
    {
        var index = CoreComponentsLookup.RebuildBoardListener;
        var component = (Zalvevex.Revive.RebuildBoardListenerComponent)CreateComponent(index, typeof(Zalvevex.Revive.RebuildBoardListenerComponent));
        component.listener = newListener;
        ReplaceComponent(index, component);
    }

    public void RemoveRebuildBoardListener()
    {
        RemoveComponent(CoreComponentsLookup.RebuildBoardListener);
    }

    /// <summary>
    /// Shared fallback instance for isRollingProjectile.
    /// </summary>
    private static readonly Zalvevex.Traps.RollingProjectileComponent rollingProjectileComponent = new Zalvevex.Traps.RollingProjectileComponent();

    public bool isRollingProjectile
    {
        get { return HasComponent(CoreComponentsLookup.RollingProjectile); }
        set
        {
            // Only a change of state reaches Add or Remove.
            if (value != isRollingProjectile)
            {
                var index = CoreComponentsLookup.RollingProjectile;
                if (value)
                {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : rollingProjectileComponent;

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
    /// The slot stores a forward vector, copied in as a Vector3, rather than a rotation value.
    /// </summary>
    public Zalvevex.Actor.RotationComponent rotation { get { return (Zalvevex.Actor.RotationComponent)GetComponent(CoreComponentsLookup.Rotation); } }
    public bool hasRotation { get { return HasComponent(CoreComponentsLookup.Rotation); } }

    /// <summary>
    /// Add throws if the entity already has a rotation; ReplaceRotation covers both cases.
    /// </summary>
    public void AddRotation(UnityEngine.Vector3 newForward)
    {
        var index = CoreComponentsLookup.Rotation;
        var component = (Zalvevex.Actor.RotationComponent)CreateComponent(index, typeof(Zalvevex.Actor.RotationComponent));
        component.forward = newForward;
        AddComponent(index, component);
    }

    public void ReplaceRotation(UnityEngine.Vector3 newForward)
    {
        var index = CoreComponentsLookup.Rotation;
        var component = (Zalvevex.Actor.RotationComponent)CreateComponent(index, typeof(Zalvevex.Actor.RotationComponent));
        component.forward = newForward;
        ReplaceComponent(index, component);
    }

    public void RemoveRotation()
    {
        RemoveComponent(CoreComponentsLookup.Rotation);
    }

    /// <summary>
    /// Check hasRotationSpeed before reading; there is no default.
    /// </summary>
    public Zalvevex.Movement.RotationSpeedComponent rotationSpeed { get { return (Zalvevex.Movement.RotationSpeedComponent)GetComponent(CoreComponentsLookup.RotationSpeed); } }
    public bool hasRotationSpeed { get { return HasComponent(CoreComponentsLookup.RotationSpeed); } }

    /// <summary>
    /// Add throws on a second call for the same entity.
    /// </summary>
    public void AddRotationSpeed(float newValue)
    {
        var index = CoreComponentsLookup.RotationSpeed;
        var component = (Zalvevex.Movement.RotationSpeedComponent)CreateComponent(index, typeof(Zalvevex.Movement.RotationSpeedComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceRotationSpeed(float newValue)
    {
        var index = CoreComponentsLookup.RotationSpeed;
        var component = (Zalvevex.Movement.RotationSpeedComponent)CreateComponent(index, typeof(Zalvevex.Movement.RotationSpeedComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveRotationSpeed()
    {
        RemoveComponent(CoreComponentsLookup.RotationSpeed);
    }

    /// <summary>
    /// Read only after hasRotationTarget; the vector is a copy.
    /// </summary>
    public Zalvevex.Movement.RotationTargetComponent rotationTarget { get { return (Zalvevex.Movement.RotationTargetComponent)GetComponent(CoreComponentsLookup.RotationTarget); } }
    public bool hasRotationTarget { get { return HasComponent(CoreComponentsLookup.RotationTarget); } }

    public void AddRotationTarget(UnityEngine.Vector3 newValue)
    {
        var index = CoreComponentsLookup.RotationTarget;
        var component = (Zalvevex.Movement.RotationTargetComponent)CreateComponent(index, typeof(Zalvevex.Movement.RotationTargetComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Adds the slot when it is empty, and otherwise replaces it and notifies observers.
    /// </summary>
    public void ReplaceRotationTarget(UnityEngine.Vector3 newValue)
    {
        var index = CoreComponentsLookup.RotationTarget;
        var component = (Zalvevex.Movement.RotationTargetComponent)CreateComponent(index, typeof(Zalvevex.Movement.RotationTargetComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveRotationTarget()
    {
        RemoveComponent(CoreComponentsLookup.RotationTarget);
    }

    /// <summary>
    /// Shared fallback instance for isRoundPaused.
    /// </summary>
    private static readonly Zalvevex.Round.RoundPausedComponent roundPausedComponent = new Zalvevex.Round.RoundPausedComponent();

    public bool isRoundPaused
    {
        get { return HasComponent(CoreComponentsLookup.RoundPaused); }
        set
        {
            // Pausing an already paused entity, or resuming one that is not paused, is a no-op.
            if (value != isRoundPaused)
            {
                var index = CoreComponentsLookup.RoundPaused;
                if (value)
                {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : roundPausedComponent;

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
    /// Read only after hasScale, since the getter throws on an empty slot.
    /// </summary>
    public Zalvevex.ScaleComponent scale { get { return (Zalvevex.ScaleComponent)GetComponent(CoreComponentsLookup.Scale); } }
    public bool hasScale { get { return HasComponent(CoreComponentsLookup.Scale); } }

    /// <summary>
    /// The Vector3 is copied in; a second Add throws.
    /// </summary>
    public void AddScale(UnityEngine.Vector3 newValue)
    {
        var index = CoreComponentsLookup.Scale;
        var component = (Zalvevex.ScaleComponent)CreateComponent(index, typeof(Zalvevex.ScaleComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceScale(UnityEngine.Vector3 newValue)
    {
        var index = CoreComponentsLookup.Scale;
        var component = (Zalvevex.ScaleComponent)CreateComponent(index, typeof(Zalvevex.ScaleComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveScale()
    {
        RemoveComponent(CoreComponentsLookup.Scale);
    }

    /// <summary>
    /// Three fields travel together: actor, direction and distanceNeeded.
    /// </summary>
    public Zalvevex.Traps.ScheduledStartProjectileComponent scheduledStartProjectile { get { return (Zalvevex.Traps.ScheduledStartProjectileComponent)GetComponent(CoreComponentsLookup.ScheduledStartProjectile); } }
    public bool hasScheduledStartProjectile { get { return HasComponent(CoreComponentsLookup.ScheduledStartProjectile); } }

    /// <summary>
    /// The actor is kept as a reference and the direction as a copy. All three fields are set on
    /// every call, so a pooled instance keeps nothing from before.
    /// </summary>
    public void AddScheduledStartProjectile(Zalvevex.IActor newActor, UnityEngine.Vector3 newDirection, float newDistanceNeeded)
    {
        var index = CoreComponentsLookup.ScheduledStartProjectile;
        var component = (Zalvevex.Traps.ScheduledStartProjectileComponent)CreateComponent(index, typeof(Zalvevex.Traps.ScheduledStartProjectileComponent));
        component.actor = newActor;
        component.direction = newDirection;
        component.distanceNeeded = newDistanceNeeded;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replace needs all three values again; to change only distanceNeeded, pass the current actor
    /// and direction back in.
    /// </summary>
    public void ReplaceScheduledStartProjectile(Zalvevex.IActor newActor, UnityEngine.Vector3 newDirection, float newDistanceNeeded)
    {
        var index = CoreComponentsLookup.ScheduledStartProjectile;
        var component = (Zalvevex.Traps.ScheduledStartProjectileComponent)CreateComponent(index, typeof(Zalvevex.Traps.ScheduledStartProjectileComponent));
        component.actor = newActor;
        component.direction = newDirection;
        component.distanceNeeded = newDistanceNeeded;
        ReplaceComponent(index, component);
    }

    public void RemoveScheduledStartProjectile()
    {
        RemoveComponent(CoreComponentsLookup.ScheduledStartProjectile);
    }

    /// <summary>
    /// Static fallback instance for isShooterCycleTrapProjectile.
    /// </summary>
    private static readonly Zalvevex.Traps.ShooterCycleTrapProjectileComponent shooterCycleTrapProjectileComponent = new Zalvevex.Traps.ShooterCycleTrapProjectileComponent();

    public bool isShooterCycleTrapProjectile
    {
        get { return HasComponent(CoreComponentsLookup.ShooterCycleTrapProjectile); }
        set
        {
            // Setting the value the entity already has leaves the slot alone.
            if (value != isShooterCycleTrapProjectile)
            {
                var index = CoreComponentsLookup.ShooterCycleTrapProjectile;
                if (value)
                {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : shooterCycleTrapProjectileComponent;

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
    /// Single view reference in instance; check hasSkinView before reading.
    /// </summary>
    public Zalvevex.Player.SkinViewComponent skinView { get { return (Zalvevex.Player.SkinViewComponent)GetComponent(CoreComponentsLookup.SkinView); } }
    public bool hasSkinView { get { return HasComponent(CoreComponentsLookup.SkinView); } }

    /// <summary>
    /// Add throws if a view is already attached; ReplaceSkinView swaps it.
    /// </summary>
    public void AddSkinView(Zalvevex.Player.ISkinView newInstance)
    {
        var index = CoreComponentsLookup.SkinView;
        var component = (Zalvevex.Player.SkinViewComponent)CreateComponent(index, typeof(Zalvevex.Player.SkinViewComponent));
        component.instance = newInstance;
        AddComponent(index, component);
    }

    public void ReplaceSkinView(Zalvevex.Player.ISkinView newInstance)
    {
        var index = CoreComponentsLookup.SkinView;
        var component = (Zalvevex.Player.SkinViewComponent)CreateComponent(index, typeof(Zalvevex.Player.SkinViewComponent));
        component.instance = newInstance;
        ReplaceComponent(index, component);
    }

    public void RemoveSkinView()
    {
        RemoveComponent(CoreComponentsLookup.SkinView);
    }

    /// <summary>
    /// Read only after hasSpeed, as the getter throws on an empty slot.
    /// </summary>
    public Zalvevex.Movement.SpeedComponent speed { get { return (Zalvevex.Movement.SpeedComponent)GetComponent(CoreComponentsLookup.Speed); } }
    public bool hasSpeed { get { return HasComponent(CoreComponentsLookup.Speed); } }

    public void AddSpeed(float newValue)
    {
        var index = CoreComponentsLookup.Speed;
        var component = (Zalvevex.Movement.SpeedComponent)CreateComponent(index, typeof(Zalvevex.Movement.SpeedComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Writing speed.value directly would skip the replace event that this raises.
    /// </summary>
    public void ReplaceSpeed(float newValue)
    {
        var index = CoreComponentsLookup.Speed;
        var component = (Zalvevex.Movement.SpeedComponent)CreateComponent(index, typeof(Zalvevex.Movement.SpeedComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveSpeed()
    {
        RemoveComponent(CoreComponentsLookup.Speed);
    }

    /// <summary>
    /// Check hasSpeedModifier before reading; the getter has no fallback.
    /// </summary>
    public Zalvevex.Movement.SpeedModifierComponent speedModifier { get { return (Zalvevex.Movement.SpeedModifierComponent)GetComponent(CoreComponentsLookup.SpeedModifier); } }
    public bool hasSpeedModifier { get { return HasComponent(CoreComponentsLookup.SpeedModifier); } }

    /// <summary>
    /// Add throws if a modifier is already present; Replace overwrites it.
    /// </summary>
    public void AddSpeedModifier(float newValue)
    {
        var index = CoreComponentsLookup.SpeedModifier;
        var component = (Zalvevex.Movement.SpeedModifierComponent)CreateComponent(index, typeof(Zalvevex.Movement.SpeedModifierComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceSpeedModifier(float newValue)
    {
        var index = CoreComponentsLookup.SpeedModifier;
        var component = (Zalvevex.Movement.SpeedModifierComponent)CreateComponent(index, typeof(Zalvevex.Movement.SpeedModifierComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveSpeedModifier()
    {
        RemoveComponent(CoreComponentsLookup.SpeedModifier);
    }

    /// <summary>
    /// Holds one IActor reference in the field actor.
    /// </summary>
    public Zalvevex.Traps.StartProjectileComponent startProjectile { get { return (Zalvevex.Traps.StartProjectileComponent)GetComponent(CoreComponentsLookup.StartProjectile); } }
    public bool hasStartProjectile { get { return HasComponent(CoreComponentsLookup.StartProjectile); } }

    /// <summary>
    /// A second Add on the same entity throws.
    /// </summary>
    public void AddStartProjectile(Zalvevex.IActor newActor)
    {
        var index = CoreComponentsLookup.StartProjectile;
        var component = (Zalvevex.Traps.StartProjectileComponent)CreateComponent(index, typeof(Zalvevex.Traps.StartProjectileComponent));
        component.actor = newActor;
        AddComponent(index, component);
    }

    public void ReplaceStartProjectile(Zalvevex.IActor newActor)
    {
        var index = CoreComponentsLookup.StartProjectile;
        var component = (Zalvevex.Traps.StartProjectileComponent)CreateComponent(index, typeof(Zalvevex.Traps.StartProjectileComponent));
        component.actor = newActor;
        ReplaceComponent(index, component);
    }

    public void RemoveStartProjectile()
    {
        RemoveComponent(CoreComponentsLookup.StartProjectile);
    }

    /// <summary>
    /// Holds the IActor reference in switchActor.
    /// </summary>
    public Zalvevex.Effect.Pickup.SwitchCollisionComponent switchCollision { get { return (Zalvevex.Effect.Pickup.SwitchCollisionComponent)GetComponent(CoreComponentsLookup.SwitchCollision); } }
    public bool hasSwitchCollision { get { return HasComponent(CoreComponentsLookup.SwitchCollision); } }

    /// <summary>
    /// Add throws if the entity already has a switch collision; Replace overwrites it.
    /// </summary>
    public void AddSwitchCollision(Zalvevex.IActor newSwitchActor)
    {
        var index = CoreComponentsLookup.SwitchCollision;
        var component = (Zalvevex.Effect.Pickup.SwitchCollisionComponent)CreateComponent(index, typeof(Zalvevex.Effect.Pickup.SwitchCollisionComponent));
        component.switchActor = newSwitchActor;
        AddComponent(index, component);
    }

    public void ReplaceSwitchCollision(Zalvevex.IActor newSwitchActor)
    {
        var index = CoreComponentsLookup.SwitchCollision;
        var component = (Zalvevex.Effect.Pickup.SwitchCollisionComponent)CreateComponent(index, typeof(Zalvevex.Effect.Pickup.SwitchCollisionComponent));
        component.switchActor = newSwitchActor;
        ReplaceComponent(index, component);
    }

    public void RemoveSwitchCollision()
    {
        RemoveComponent(CoreComponentsLookup.SwitchCollision);
    }

    /// <summary>
    /// Read x and y only after hasTileCoords.
    /// </summary>
    public Zalvevex.Board.TileCoordsComponent tileCoords { get { return (Zalvevex.Board.TileCoordsComponent)GetComponent(CoreComponentsLookup.TileCoords); } }
    public bool hasTileCoords { get { return HasComponent(CoreComponentsLookup.TileCoords); } }

    /// <summary>
    /// Both ints are set on every call, so a pooled instance never keeps an old x or y.
    /// </summary>
    public void AddTileCoords(int newX, int newY)
    {
        var index = CoreComponentsLookup.TileCoords;
        var component = (Zalvevex.Board.TileCoordsComponent)CreateComponent(index, typeof(Zalvevex.Board.TileCoordsComponent));
        component.x = newX;
        component.y = newY;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replace needs both coordinates; for example, moving one tile along x from (3, 4) is
    /// ReplaceTileCoords(4, 4).
    /// </summary>
    public void ReplaceTileCoords(int newX, int newY)
    {
        var index = CoreComponentsLookup.TileCoords;
        var component = (Zalvevex.Board.TileCoordsComponent)CreateComponent(index, typeof(Zalvevex.Board.TileCoordsComponent));
        component.x = newX;
        component.y = newY;
        ReplaceComponent(index, component);
    }

    public void RemoveTileCoords()
    {
        RemoveComponent(CoreComponentsLookup.TileCoords);
    }

    /// <summary>
    /// This is the TimerComponent slot from Zalvevex.Timer, unrelated to the Timer MonoBehaviour in
    /// Zalvevex.Common; nothing in this class counts it down.
    /// </summary>
    public Zalvevex.Timer.TimerComponent timer { get { return (Zalvevex.Timer.TimerComponent)GetComponent(CoreComponentsLookup.Timer); } }
    public bool hasTimer { get { return HasComponent(CoreComponentsLookup.Timer); } }

    /// <summary>
    /// timeLeft is stored as given, with no range check; Add throws if a timer is already present.
    /// </summary>
    public void AddTimer(float newTimeLeft)
    {
        var index = CoreComponentsLookup.Timer;
        var component = (Zalvevex.Timer.TimerComponent)CreateComponent(index, typeof(Zalvevex.Timer.TimerComponent));
        component.timeLeft = newTimeLeft;
        AddComponent(index, component);
    }

    /// <summary>
    /// Updating timeLeft through Replace rather than by a direct write is what raises the replace
    /// event.
    /// </summary>
    public void ReplaceTimer(float newTimeLeft)
    {
        var index = CoreComponentsLookup.Timer;
        var component = (Zalvevex.Timer.TimerComponent)CreateComponent(index, typeof(Zalvevex.Timer.TimerComponent));
        component.timeLeft = newTimeLeft;
        ReplaceComponent(index, component);
    }

    public void RemoveTimer()
    {
        RemoveComponent(CoreComponentsLookup.Timer);
    }

    /// <summary>
    /// Shared fallback instance for isTrap.
    /// </summary>
    private static readonly Zalvevex.Traps.TrapComponent trapComponent = new Zalvevex.Traps.TrapComponent();

    public bool isTrap
    {
        get { return HasComponent(CoreComponentsLookup.Trap); }
        set
        {
            // Only a change of state reaches the component calls.
            if (value != isTrap)
            {
                var index = CoreComponentsLookup.Trap;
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
    /// Read only after hasTrapId.
    /// </summary>
    public Zalvevex.Traps.TrapIdComponent trapId { get { return (Zalvevex.Traps.TrapIdComponent)GetComponent(CoreComponentsLookup.TrapId); } }
    public bool hasTrapId { get { return HasComponent(CoreComponentsLookup.TrapId); } }

    /// <summary>
    /// Add throws if an id is already set; Replace overwrites it.
    /// </summary>
    public void AddTrapId(int newValue)
    {
        var index = CoreComponentsLookup.TrapId;
        var component = (Zalvevex.Traps.TrapIdComponent)CreateComponent(index, typeof(Zalvevex.Traps.TrapIdComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceTrapId(int newValue)
    {
        var index = CoreComponentsLookup.TrapId;
        var component = (Zalvevex.Traps.TrapIdComponent)CreateComponent(index, typeof(Zalvevex.Traps.TrapIdComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveTrapId()
    {
        RemoveComponent(CoreComponentsLookup.TrapId);
    }

    /// <summary>
    /// Check hasVelocity before reading; the getter throws on an empty slot.
    /// </summary>
    public Zalvevex.Movement.VelocityComponent velocity { get { return (Zalvevex.Movement.VelocityComponent)GetComponent(CoreComponentsLookup.Velocity); } }
    public bool hasVelocity { get { return HasComponent(CoreComponentsLookup.Velocity); } }

    public void AddVelocity(float newValue)
    {
        var index = CoreComponentsLookup.Velocity;
        var component = (Zalvevex.Movement.VelocityComponent)CreateComponent(index, typeof(Zalvevex.Movement.VelocityComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Creates a new component on every call, so observers see a replacement even when the velocity
    /// is unchanged.
    /// </summary>
    public void ReplaceVelocity(float newValue)
    {
        var index = CoreComponentsLookup.Velocity;
        var component = (Zalvevex.Movement.VelocityComponent)CreateComponent(index, typeof(Zalvevex.Movement.VelocityComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveVelocity()
    {
        RemoveComponent(CoreComponentsLookup.Velocity);
    }

    /// <summary>
    /// Keeps the TweenBehaviour reference in the field tween.
    /// </summary>
    public Zalvevex.Movement.VelocityBasedTweenComponent velocityBasedTween { get { return (Zalvevex.Movement.VelocityBasedTweenComponent)GetComponent(CoreComponentsLookup.VelocityBasedTween); } }
    public bool hasVelocityBasedTween { get { return HasComponent(CoreComponentsLookup.VelocityBasedTween); } }

    /// <summary>
    /// Add throws if a tween is already attached; nothing here stops or releases a tween when it is
    /// replaced or removed.
    /// </summary>
    public void AddVelocityBasedTween(Zalvevex.TweenBehaviour newTween)
    {
        var index = CoreComponentsLookup.VelocityBasedTween;
        var component = (Zalvevex.Movement.VelocityBasedTweenComponent)CreateComponent(index, typeof(Zalvevex.Movement.VelocityBasedTweenComponent));
        component.tween = newTween;
        AddComponent(index, component);
    }

    public void ReplaceVelocityBasedTween(Zalvevex.TweenBehaviour newTween)
    {
        var index = CoreComponentsLookup.VelocityBasedTween;
        var component = (Zalvevex.Movement.VelocityBasedTweenComponent)CreateComponent(index, typeof(Zalvevex.Movement.VelocityBasedTweenComponent));
        component.tween = newTween;
        ReplaceComponent(index, component);
    }

    public void RemoveVelocityBasedTween()
    {
        RemoveComponent(CoreComponentsLookup.VelocityBasedTween);
    }

    /// <summary>
    /// Single view reference in instance; check hasVelocityModifierView before reading.
    /// </summary>
    public Zalvevex.Effect.VelocityModifier.VelocityModifierViewComponent velocityModifierView { get { return (Zalvevex.Effect.VelocityModifier.VelocityModifierViewComponent)GetComponent(CoreComponentsLookup.VelocityModifierView); } }
    public bool hasVelocityModifierView { get { return HasComponent(CoreComponentsLookup.VelocityModifierView); } }

    /// <summary>
    /// Adding a second view throws; ReplaceVelocityModifierView swaps it.
    /// </summary>
    public void AddVelocityModifierView(Zalvevex.Effect.VelocityModifier.IVelocityModifierView newInstance)
    {
        var index = CoreComponentsLookup.VelocityModifierView;
        var component = (Zalvevex.Effect.VelocityModifier.VelocityModifierViewComponent)CreateComponent(index, typeof(Zalvevex.Effect.VelocityModifier.VelocityModifierViewComponent));
        component.instance = newInstance;
        AddComponent(index, component);
    }

    public void ReplaceVelocityModifierView(Zalvevex.Effect.VelocityModifier.IVelocityModifierView newInstance)
    {
        var index = CoreComponentsLookup.VelocityModifierView;
        var component = (Zalvevex.Effect.VelocityModifier.VelocityModifierViewComponent)CreateComponent(index, typeof(Zalvevex.Effect.VelocityModifier.VelocityModifierViewComponent));
        component.instance = newInstance;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Throws if the slot is already empty; the removed instance is pooled for the next
    /// CreateComponent.
    /// </summary>
    public void RemoveVelocityModifierView()
    {
        RemoveComponent(CoreComponentsLookup.VelocityModifierView);
    }
}
