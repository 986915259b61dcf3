/// <summary>
/// Gives typed access to the components an entity in the Requests context can carry, each reached
/// through its RequestsComponentsLookup index. Each component with data gets a getter, a has-check
/// and Add, Replace and Remove methods. Add and Replace take an instance from CreateComponent, copy
/// the arguments into it and hand it to the base Entity. Components with no field set here are bool
/// properties that attach a pooled or shared static instance and detach it when set to false. The
/// two listener components keep a List of callbacks; the single-listener overloads edit that list
/// and then call Replace with it so the change is reported.
/// </summary>
public sealed class RequestsEntity : Entitas.Entity, IDestroyEntity {

    /// <summary>
    /// One instance shared by every entity whose flag is set while the pool is empty. No field is
    /// written on it, so sharing it passes no per-entity data.
    /// </summary>
    static readonly Zalvevex.ChangeColorsRequestComponent changeColorsRequestComponent = new Zalvevex.ChangeColorsRequestComponent();

    public bool isChangeColorsRequest {
        get { return HasComponent(RequestsComponentsLookup.ChangeColorsRequest); }
        set {
            // The guard matters because Entitas throws when AddComponent targets a slot that is
            // already filled or RemoveComponent targets an empty one. Without it, setting true
            // twice would fail; with it, assigning the current value does nothing.
            if (value != isChangeColorsRequest) {
                var index = RequestsComponentsLookup.ChangeColorsRequest;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    // A pooled instance is preferred, and the shared static instance is used only
                    // when this slot's pool is empty. After removals the pool can therefore hold
                    // the shared instance as well.
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : changeColorsRequestComponent;

                    AddComponent(index, component);
                } else {
                    // Entitas returns the removed instance to this slot's pool, which is where the
                    // next true assignment can pop it from.
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Entitas GetComponent throws when the slot is empty, so check hasChangeSkinRequest before
    /// reading this.
    /// </summary>
    public Zalvevex.Inventory.Skins.ChangeSkinRequestComponent changeSkinRequest { get { return (Zalvevex.Inventory.Skins.ChangeSkinRequestComponent)GetComponent(RequestsComponentsLookup.ChangeSkinRequest); } }
    public bool hasChangeSkinRequest { get { return HasComponent(RequestsComponentsLookup.ChangeSkinRequest); } }

    /// <summary>
    /// Fails if the entity already has the component; use ReplaceChangeSkinRequest to overwrite an
    /// existing request.
    /// </summary>
    public void AddChangeSkinRequest(Zalvevex.PlayerSkin newSkin) {
        var index = RequestsComponentsLookup.ChangeSkinRequest;
        // CreateComponent hands back a pooled instance when one exists, so the field is assigned
        // before every AddComponent rather than left to constructor defaults.
        var component = CreateComponent<Zalvevex.Inventory.Skins.ChangeSkinRequestComponent>(index);
        component.skin = newSkin;
        AddComponent(index, component);
    }

    /// <summary>
    /// Works whether or not the component is present: Entitas adds it when the slot is empty, and
    /// otherwise swaps in the new instance and returns the old one to the pool.
    /// </summary>
    public void ReplaceChangeSkinRequest(Zalvevex.PlayerSkin newSkin) {
        var index = RequestsComponentsLookup.ChangeSkinRequest;
        var component = CreateComponent<Zalvevex.Inventory.Skins.ChangeSkinRequestComponent>(index);
        component.skin = newSkin;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Entitas throws when there is no request to remove.
    /// </summary>
    public void RemoveChangeSkinRequest() {
        RemoveComponent(RequestsComponentsLookup.ChangeSkinRequest);
    }

    /// <summary>
    /// The component wraps a List of IChangeSkinRequestListener callbacks; the overloads below edit
    /// that list rather than building a new one.
    /// </summary>
    public ChangeSkinRequestListenerComponent changeSkinRequestListener { get { return (ChangeSkinRequestListenerComponent)GetComponent(RequestsComponentsLookup.ChangeSkinRequestListener); } }
    public bool hasChangeSkinRequestListener { get { return HasComponent(RequestsComponentsLookup.ChangeSkinRequestListener); } }

    /// <summary>
    /// Stores the given list by reference, so later single-listener edits change the caller's list
    /// too.
    /// </summary>
    public void AddChangeSkinRequestListener(System.Collections.Generic.List<IChangeSkinRequestListener> newValue) {
        var index = RequestsComponentsLookup.ChangeSkinRequestListener;
        var component = CreateComponent<ChangeSkinRequestListenerComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceChangeSkinRequestListener(System.Collections.Generic.List<IChangeSkinRequestListener> newValue) {
        var index = RequestsComponentsLookup.ChangeSkinRequestListener;
        var component = CreateComponent<ChangeSkinRequestListenerComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveChangeSkinRequestListener() {
        RemoveComponent(RequestsComponentsLookup.ChangeSkinRequestListener);
    }

    /// <summary>
    /// Reuses the existing list when there is one, appends the listener, and calls Replace with the
    /// same list so a replace notification fires even though only the contents changed. List.Add
    /// allows duplicates, so adding the same listener twice registers it twice.
    /// </summary>
    public void AddChangeSkinRequestListener(IChangeSkinRequestListener value) {
        var listeners = hasChangeSkinRequestListener
            ? changeSkinRequestListener.value
            : new System.Collections.Generic.List<IChangeSkinRequestListener>();
        listeners.Add(value);
        ReplaceChangeSkinRequestListener(listeners);
    }

    /// <summary>
    /// Reads changeSkinRequestListener, so this throws when no listener component is attached.
    /// List.Remove drops only the first matching entry and changes nothing when the value is
    /// absent. Example: with listeners [A], removing A leaves 0 entries, so the component is
    /// removed and hasChangeSkinRequestListener becomes false; with removeComponentWhenEmpty false,
    /// the component stays with an empty list.
    /// </summary>
    public void RemoveChangeSkinRequestListener(IChangeSkinRequestListener value, bool removeComponentWhenEmpty = true) {
        var listeners = changeSkinRequestListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveChangeSkinRequestListener();
        } else {
            ReplaceChangeSkinRequestListener(listeners);
        }
    }

    /// <summary>
    /// Same shared-instance pattern as changeColorsRequestComponent. MetaComponentsLookup also
    /// gives this type a slot of its own in the Meta context.
    /// </summary>
    static readonly Zalvevex.DestroyComponent destroyComponent = new Zalvevex.DestroyComponent();

    public bool flagDestroy {
        get { return HasComponent(RequestsComponentsLookup.Destroy); }
        set {
            if (value != flagDestroy) {
                var index = RequestsComponentsLookup.Destroy;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : destroyComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// The queue is a LinkedList of Vector3 directions held by reference. Items can be added to or
    /// taken from it without calling Replace, but then no replace notification fires.
    /// </summary>
    public Zalvevex.GameInput.DirectionChangeQueueComponent directionChangeQueue { get { return (Zalvevex.GameInput.DirectionChangeQueueComponent)GetComponent(RequestsComponentsLookup.DirectionChangeQueue); } }
    public bool hasDirectionChangeQueue { get { return HasComponent(RequestsComponentsLookup.DirectionChangeQueue); } }

    public void AddDirectionChangeQueue(System.Collections.Generic.LinkedList<UnityEngine.Vector3> newValue) {
        var index = RequestsComponentsLookup.DirectionChangeQueue;
        var component = CreateComponent<Zalvevex.GameInput.DirectionChangeQueueComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Passing the list the entity already holds swaps in a new component around that same list,
    /// which reports a change without copying it.
    /// </summary>
    public void ReplaceDirectionChangeQueue(System.Collections.Generic.LinkedList<UnityEngine.Vector3> newValue) {
        var index = RequestsComponentsLookup.DirectionChangeQueue;
        var component = CreateComponent<Zalvevex.GameInput.DirectionChangeQueueComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveDirectionChangeQueue() {
        RemoveComponent(RequestsComponentsLookup.DirectionChangeQueue);
    }

    public Zalvevex.Inventory.Skins.ExtraLifesRequestComponent extraLifesRequest { get { return (Zalvevex.Inventory.Skins.ExtraLifesRequestComponent)GetComponent(RequestsComponentsLookup.ExtraLifesRequest); } }
    public bool hasExtraLifesRequest { get { return HasComponent(RequestsComponentsLookup.ExtraLifesRequest); } }

    /// <summary>
    /// Stores the amount and a CoreEntity from another context as the target, both as given; this
    /// method performs no null check on the target.
    /// </summary>
    public void AddExtraLifesRequest(int newAmount, CoreEntity newTarget) {
        var index = RequestsComponentsLookup.ExtraLifesRequest;
        var component = CreateComponent<Zalvevex.Inventory.Skins.ExtraLifesRequestComponent>(index);
        component.amount = newAmount;
        component.target = newTarget;
        AddComponent(index, component);
    }

    public void ReplaceExtraLifesRequest(int newAmount, CoreEntity newTarget) {
        var index = RequestsComponentsLookup.ExtraLifesRequest;
        var component = CreateComponent<Zalvevex.Inventory.Skins.ExtraLifesRequestComponent>(index);
        component.amount = newAmount;
        component.target = newTarget;
        ReplaceComponent(index, component);
    }

    public void RemoveExtraLifesRequest() {
        RemoveComponent(RequestsComponentsLookup.ExtraLifesRequest);
    }

    public Zalvevex.Effect.Immortality.ImmortalityRequestComponent immortalityRequest { get { return (Zalvevex.Effect.Immortality.ImmortalityRequestComponent)GetComponent(RequestsComponentsLookup.ImmortalityRequest); } }
    public bool hasImmortalityRequest { get { return HasComponent(RequestsComponentsLookup.ImmortalityRequest); } }

    /// <summary>
    /// Any float, including zero or a negative value, is copied into the component unchanged.
    /// </summary>
    public void AddImmortalityRequest(float newDuration) {
        var index = RequestsComponentsLookup.ImmortalityRequest;
        var component = CreateComponent<Zalvevex.Effect.Immortality.ImmortalityRequestComponent>(index);
        component.duration = newDuration;
        AddComponent(index, component);
    }

    public void ReplaceImmortalityRequest(float newDuration) {
        var index = RequestsComponentsLookup.ImmortalityRequest;
        var component = CreateComponent<Zalvevex.Effect.Immortality.ImmortalityRequestComponent>(index);
        component.duration = newDuration;
        ReplaceComponent(index, component);
    }

    public void RemoveImmortalityRequest() {
        RemoveComponent(RequestsComponentsLookup.ImmortalityRequest);
    }

    /// <summary>
    /// Like ImmortalityRequest, this carries a single float duration, but it is a different type in
    /// its own slot, so setting one leaves the other untouched.
    /// </summary>
    public Zalvevex.Inventory.Skins.InvincibilityRequestComponent invincibilityRequest { get { return (Zalvevex.Inventory.Skins.InvincibilityRequestComponent)GetComponent(RequestsComponentsLookup.InvincibilityRequest); } }
    public bool hasInvincibilityRequest { get { return HasComponent(RequestsComponentsLookup.InvincibilityRequest); } }

    public void AddInvincibilityRequest(float newDuration) {
        var index = RequestsComponentsLookup.InvincibilityRequest;
        var component = CreateComponent<Zalvevex.Inventory.Skins.InvincibilityRequestComponent>(index);
        component.duration = newDuration;
        AddComponent(index, component);
    }

    public void ReplaceInvincibilityRequest(float newDuration) {
        var index = RequestsComponentsLookup.InvincibilityRequest;
        var component = CreateComponent<Zalvevex.Inventory.Skins.InvincibilityRequestComponent>(index);
        component.duration = newDuration;
        ReplaceComponent(index, component);
    }

    public void RemoveInvincibilityRequest() {
        RemoveComponent(RequestsComponentsLookup.InvincibilityRequest);
    }

    /// <summary>
    /// MoveRequest, PrewarmAssetsRequest and RebuildBoardRequest follow the same flag pattern, each
    /// with its own shared instance. Per-entity data must not be put on these instances, since
    /// every entity that falls back to one would see it.
    /// </summary>
    static readonly Zalvevex.GameInput.MoveRequestComponent moveRequestComponent = new Zalvevex.GameInput.MoveRequestComponent();

    public bool isMoveRequest {
        get { return HasComponent(RequestsComponentsLookup.MoveRequest); }
        set {
            if (value != isMoveRequest) {
                var index = RequestsComponentsLookup.MoveRequest;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : moveRequestComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    static readonly Zalvevex.Common.PrewarmAssets.PrewarmAssetsRequestComponent prewarmAssetsRequestComponent = new Zalvevex.Common.PrewarmAssets.PrewarmAssetsRequestComponent();

    public bool isPrewarmAssetsRequest {
        get { return HasComponent(RequestsComponentsLookup.PrewarmAssetsRequest); }
        set {
            if (value != isPrewarmAssetsRequest) {
                var index = RequestsComponentsLookup.PrewarmAssetsRequest;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : prewarmAssetsRequestComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    static readonly Zalvevex.Board.RebuildBoardRequestComponent rebuildBoardRequestComponent = new Zalvevex.Board.RebuildBoardRequestComponent();

    public bool isRebuildBoardRequest {
        get { return HasComponent(RequestsComponentsLookup.RebuildBoardRequest); }
        set {
            if (value != isRebuildBoardRequest) {
                var index = RequestsComponentsLookup.RebuildBoardRequest;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : rebuildBoardRequestComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    public Zalvevex.GameInput.TapInputComponent tapInput { get { return (Zalvevex.GameInput.TapInputComponent)GetComponent(RequestsComponentsLookup.TapInput); } }
    public bool hasTapInput { get { return HasComponent(RequestsComponentsLookup.TapInput); } }

    /// <summary>
    /// Vector3 is a struct, so the direction is copied into the component; later changes to the
    /// caller's variable do not reach it.
    /// </summary>
    public void AddTapInput(UnityEngine.Vector3 newDirection) {
        var index = RequestsComponentsLookup.TapInput;
        var component = CreateComponent<Zalvevex.GameInput.TapInputComponent>(index);
        component.direction = newDirection;
        AddComponent(index, component);
    }

    /// <summary>
    /// Use this instead of AddTapInput when a TapInput may still be attached, since Add fails on a
    /// filled slot.
    /// </summary>
    public void ReplaceTapInput(UnityEngine.Vector3 newDirection) {
        var index = RequestsComponentsLookup.TapInput;
        var component = CreateComponent<Zalvevex.GameInput.TapInputComponent>(index);
        component.direction = newDirection;
        ReplaceComponent(index, component);
    }

    public void RemoveTapInput() {
        RemoveComponent(RequestsComponentsLookup.TapInput);
    }

    public Zalvevex.Inventory.Skins.UnlockSkinRequestComponent unlockSkinRequest { get { return (Zalvevex.Inventory.Skins.UnlockSkinRequestComponent)GetComponent(RequestsComponentsLookup.UnlockSkinRequest); } }
    public bool hasUnlockSkinRequest { get { return HasComponent(RequestsComponentsLookup.UnlockSkinRequest); } }

    /// <summary>
    /// The skin is a MetaEntity, so a Requests entity holds a reference into the Meta context,
    /// stored as given.
    /// </summary>
    public void AddUnlockSkinRequest(MetaEntity newSkinEntity) {
        var index = RequestsComponentsLookup.UnlockSkinRequest;
        var component = CreateComponent<Zalvevex.Inventory.Skins.UnlockSkinRequestComponent>(index);
        component.skinEntity = newSkinEntity;
        AddComponent(index, component);
    }

    public void ReplaceUnlockSkinRequest(MetaEntity newSkinEntity) {
        var index = RequestsComponentsLookup.UnlockSkinRequest;
        var component = CreateComponent<Zalvevex.Inventory.Skins.UnlockSkinRequestComponent>(index);
        component.skinEntity = newSkinEntity;
        ReplaceComponent(index, component);
    }

    public void RemoveUnlockSkinRequest() {
        RemoveComponent(RequestsComponentsLookup.UnlockSkinRequest);
    }

    /// <summary>
    /// Holds a List of IUnlockSkinRequestListener callbacks that the overloads below edit in place,
    /// as with changeSkinRequestListener.
    /// </summary>
    public UnlockSkinRequestListenerComponent unlockSkinRequestListener { get { return (UnlockSkinRequestListenerComponent)GetComponent(RequestsComponentsLookup.UnlockSkinRequestListener); } }
    public bool hasUnlockSkinRequestListener { get { return HasComponent(RequestsComponentsLookup.UnlockSkinRequestListener); } }

    public void AddUnlockSkinRequestListener(System.Collections.Generic.List<IUnlockSkinRequestListener> newValue) {
        var index = RequestsComponentsLookup.UnlockSkinRequestListener;
        var component = CreateComponent<UnlockSkinRequestListenerComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceUnlockSkinRequestListener(System.Collections.Generic.List<IUnlockSkinRequestListener> newValue) {
        var index = RequestsComponentsLookup.UnlockSkinRequestListener;
        var component = CreateComponent<UnlockSkinRequestListenerComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveUnlockSkinRequestListener() {
        RemoveComponent(RequestsComponentsLookup.UnlockSkinRequestListener);
    }

    /// <summary>
    /// Creates the list on first use, so adding the first listener also attaches the component.
    /// </summary>
    public void AddUnlockSkinRequestListener(IUnlockSkinRequestListener value) {
        var listeners = hasUnlockSkinRequestListener
            ? unlockSkinRequestListener.value
            : new System.Collections.Generic.List<IUnlockSkinRequestListener>();
        listeners.Add(value);
        ReplaceUnlockSkinRequestListener(listeners);
    }

    /// <summary>
    /// Follows the same rules as RemoveChangeSkinRequestListener: it throws when no listener
    /// component is attached, and removing the last entry detaches the component unless
    /// removeComponentWhenEmpty is false.
    /// </summary>
    public void RemoveUnlockSkinRequestListener(IUnlockSkinRequestListener value, bool removeComponentWhenEmpty = true) {
        var listeners = unlockSkinRequestListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveUnlockSkinRequestListener();
        } else {
            ReplaceUnlockSkinRequestListener(listeners);
        }
    }

    public Zalvevex.Effect.VelocityModifier.VelocityModifierRequestComponent velocityModifierRequest { get { return (Zalvevex.Effect.VelocityModifier.VelocityModifierRequestComponent)GetComponent(RequestsComponentsLookup.VelocityModifierRequest); } }
    public bool hasVelocityModifierRequest { get { return HasComponent(RequestsComponentsLookup.VelocityModifierRequest); } }

    /// <summary>
    /// Copies the single float unchanged into a pooled or new component, like the duration requests
    /// above.
    /// </summary>
    public void AddVelocityModifierRequest(float newValue) {
        var index = RequestsComponentsLookup.VelocityModifierRequest;
        var component = CreateComponent<Zalvevex.Effect.VelocityModifier.VelocityModifierRequestComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceVelocityModifierRequest(float newValue) {
        var index = RequestsComponentsLookup.VelocityModifierRequest;
        var component = CreateComponent<Zalvevex.Effect.VelocityModifier.VelocityModifierRequestComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Entitas throws when no velocity modifier request is attached; check
    /// hasVelocityModifierRequest first when unsure.
    /// </summary>
    public void RemoveVelocityModifierRequest() {
        RemoveComponent(RequestsComponentsLookup.VelocityModifierRequest);
    }
}
