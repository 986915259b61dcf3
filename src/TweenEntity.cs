/*
 * Gives tween-context entities typed access to their components, each stored under a fixed index
 * taken from TweenComponentsLookup. Five boolean properties toggle marker components: setting true
 * adds a pooled or shared instance, setting false removes it, and setting the current value does
 * nothing. Each data component gets a getter, a has-check, and Add, Replace and Remove methods.
 * These methods fill a component taken from the pool and hand it to the Entitas entity base.
 * TweenMatcher builds its matchers from the same lookup indices, so an index used here and the
 * matcher for that component always refer to the same slot.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

/// <summary>
/// Every member is a thin wrapper over the Entity base class's index-addressed component store,
/// keyed by a TweenComponentsLookup index.
/// </summary>
public sealed class TweenEntity : Entity, IDestroyEntity {
    public bool flagDestroy {
        // Presence of the Destroy component is the whole value; no separate bool is stored.
        get { return HasComponent(TweenComponentsLookup.Destroy); }
        set {
            // Checking the current state first makes a repeated set a no-op. Setting true twice
            // never adds the component twice, and setting false on an entity without it never
            // calls RemoveComponent.
            if (value != flagDestroy) {
                var index = TweenComponentsLookup.Destroy;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    // Reuses a component returned to this index's pool if one exists. Otherwise it
                    // adds the shared static instance, so that instance may sit on many entities
                    // at once and must not carry per-entity data.
                    var component         = componentPool.Count > 0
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
    /// Fallback instance shared by every entity that sets flagDestroy while the pool is empty; the
    /// getter tests only presence, never this reference.
    /// </summary>
    static readonly Zalvevex.DestroyComponent destroyComponent = new Zalvevex.DestroyComponent();

    /// <summary>
    /// Same toggle pattern as flagDestroy, applied to the DestroyTarget index.
    /// </summary>
    public bool flagDestroyTarget {
        get { return HasComponent(TweenComponentsLookup.DestroyTarget); }
        set {
            if (value != flagDestroyTarget) {
                var index = TweenComponentsLookup.DestroyTarget;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component         = componentPool.Count > 0
                            ? componentPool.Pop()
                            : destroyTargetComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Shared fallback instance for flagDestroyTarget when its pool is empty.
    /// </summary>
    static readonly Zalvevex.Tween.DestroyTargetComponent destroyTargetComponent = new Zalvevex.Tween.DestroyTargetComponent();

    /// <summary>
    /// Same toggle pattern on the Done index. For example, isDone = true run twice adds the
    /// component once, and the second set returns at the equality check.
    /// </summary>
    public bool isDone {
        get { return HasComponent(TweenComponentsLookup.Done); }
        set {
            if (value != isDone) {
                var index = TweenComponentsLookup.Done;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component         = componentPool.Count > 0
                            ? componentPool.Pop()
                            : doneComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Shared fallback instance for isDone when its pool is empty.
    /// </summary>
    static readonly Zalvevex.Tween.DoneComponent doneComponent = new Zalvevex.Tween.DoneComponent();

    /// <summary>
    /// Toggles the FallingTileTween marker; its component type is in the Board namespace, yet it is
    /// stored in this tween context.
    /// </summary>
    public bool isFallingTileTween {
        get { return HasComponent(TweenComponentsLookup.FallingTileTween); }
        set {
            if (value != isFallingTileTween) {
                var index = TweenComponentsLookup.FallingTileTween;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component         = componentPool.Count > 0
                            ? componentPool.Pop()
                            : fallingTileTweenComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Shared fallback instance for isFallingTileTween when its pool is empty.
    /// </summary>
    static readonly Zalvevex.Board.FallingTileTweenComponent fallingTileTweenComponent = new Zalvevex.Board.FallingTileTweenComponent();

    /// <summary>
    /// Toggles the MovementTween marker, a Movement-namespace type stored in this context under its
    /// own index.
    /// </summary>
    public bool isMovementTween {
        get { return HasComponent(TweenComponentsLookup.MovementTween); }
        set {
            if (value != isMovementTween) {
                var index = TweenComponentsLookup.MovementTween;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component         = componentPool.Count > 0
                            ? componentPool.Pop()
                            : movementTweenComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Shared fallback instance for isMovementTween when its pool is empty.
    /// </summary>
    static readonly Zalvevex.Movement.MovementTweenComponent movementTweenComponent = new Zalvevex.Movement.MovementTweenComponent();

    /// <summary>
    /// Casts whatever sits at the StartDelay index; check hasStartDelay first, because Entitas
    /// GetComponent throws when the component is missing.
    /// </summary>
    public Zalvevex.Tween.StartDelayComponent startDelay { get { return (Zalvevex.Tween.StartDelayComponent)GetComponent(TweenComponentsLookup.StartDelay); } }
    public bool hasStartDelay { get { return HasComponent(TweenComponentsLookup.StartDelay); } }

    /// <summary>
    /// CreateComponent yields a pooled or new instance, and the value is written before
    /// AddComponent, so listeners of the add see the filled component. Entitas throws if the entity
    /// already has StartDelay.
    /// </summary>
    public void AddStartDelay(float newValue) {
        var index = TweenComponentsLookup.StartDelay;
        var component = CreateComponent<Zalvevex.Tween.StartDelayComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Works whether or not StartDelay is present: Entitas swaps out the existing instance or adds
    /// the new one.
    /// </summary>
    public void ReplaceStartDelay(float newValue) {
        var index = TweenComponentsLookup.StartDelay;
        var component = CreateComponent<Zalvevex.Tween.StartDelayComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Entitas throws when removing a component the entity lacks, so guard with hasStartDelay.
    /// </summary>
    public void RemoveStartDelay() {
        RemoveComponent(TweenComponentsLookup.StartDelay);
    }

    /// <summary>
    /// Exposes the stored from, to, duration and ease settings; the same presence rule applies as
    /// for startDelay.
    /// </summary>
    public Zalvevex.Tween.TweenerComponent tweener { get { return (Zalvevex.Tween.TweenerComponent)GetComponent(TweenComponentsLookup.Tweener); } }
    public bool hasTweener { get { return HasComponent(TweenComponentsLookup.Tweener); } }

    /// <summary>
    /// Packs all four settings into one component. For example, AddTweener(0f, 1f, 0.5f,
    /// Ease.Linear) stores from 0, to 1, duration 0.5 and the DOTween Linear ease.
    /// </summary>
    public void AddTweener(float newFrom, float newTo, float newDuration, DG.Tweening.Ease newEaseType) {
        var index = TweenComponentsLookup.Tweener;
        var component = CreateComponent<Zalvevex.Tween.TweenerComponent>(index);
        component.from = newFrom;
        component.to = newTo;
        component.duration = newDuration;
        component.easeType = newEaseType;
        AddComponent(index, component);
    }

    /// <summary>
    /// Builds a whole new component rather than editing the existing one, so every field must be
    /// passed even when only one changes.
    /// </summary>
    public void ReplaceTweener(float newFrom, float newTo, float newDuration, DG.Tweening.Ease newEaseType) {
        var index = TweenComponentsLookup.Tweener;
        var component = CreateComponent<Zalvevex.Tween.TweenerComponent>(index);
        component.from = newFrom;
        component.to = newTo;
        component.duration = newDuration;
        component.easeType = newEaseType;
        ReplaceComponent(index, component);
    }

    public void RemoveTweener() {
        RemoveComponent(TweenComponentsLookup.Tweener);
    }

    /// <summary>
    /// Casts the TweenPositionAxis slot; check hasTweenPositionAxis first.
    /// </summary>
    public Zalvevex.Tween.TweenPositionAxisComponent tweenPositionAxis { get { return (Zalvevex.Tween.TweenPositionAxisComponent)GetComponent(TweenComponentsLookup.TweenPositionAxis); } }
    public bool hasTweenPositionAxis { get { return HasComponent(TweenComponentsLookup.TweenPositionAxis); } }

    /// <summary>
    /// Stores the given Vector3 as axisMask without inspecting or normalizing it.
    /// </summary>
    public void AddTweenPositionAxis(UnityEngine.Vector3 newAxisMask) {
        var index = TweenComponentsLookup.TweenPositionAxis;
        var component = CreateComponent<Zalvevex.Tween.TweenPositionAxisComponent>(index);
        component.axisMask = newAxisMask;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces or adds the axis mask in one call, as with the other Replace methods.
    /// </summary>
    public void ReplaceTweenPositionAxis(UnityEngine.Vector3 newAxisMask) {
        var index = TweenComponentsLookup.TweenPositionAxis;
        var component = CreateComponent<Zalvevex.Tween.TweenPositionAxisComponent>(index);
        component.axisMask = newAxisMask;
        ReplaceComponent(index, component);
    }

    public void RemoveTweenPositionAxis() {
        RemoveComponent(TweenComponentsLookup.TweenPositionAxis);
    }

    /// <summary>
    /// Casts the TweenPosition slot; check hasTweenPosition first.
    /// </summary>
    public Zalvevex.Tween.TweenPositionComponent tweenPosition { get { return (Zalvevex.Tween.TweenPositionComponent)GetComponent(TweenComponentsLookup.TweenPosition); } }
    public bool hasTweenPosition { get { return HasComponent(TweenComponentsLookup.TweenPosition); } }

    /// <summary>
    /// Both Vector3 endpoints go into one component, so Add and Replace always set them together.
    /// </summary>
    public void AddTweenPosition(UnityEngine.Vector3 newFrom, UnityEngine.Vector3 newTo) {
        var index = TweenComponentsLookup.TweenPosition;
        var component = CreateComponent<Zalvevex.Tween.TweenPositionComponent>(index);
        component.from = newFrom;
        component.to = newTo;
        AddComponent(index, component);
    }

    public void ReplaceTweenPosition(UnityEngine.Vector3 newFrom, UnityEngine.Vector3 newTo) {
        var index = TweenComponentsLookup.TweenPosition;
        var component = CreateComponent<Zalvevex.Tween.TweenPositionComponent>(index);
        component.from = newFrom;
        component.to = newTo;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Throws through Entitas if TweenPosition is absent.
    /// </summary>
    public void RemoveTweenPosition() {
        RemoveComponent(TweenComponentsLookup.TweenPosition);
    }

    /// <summary>
    /// Casts the TweenResult slot; check hasTweenResult first.
    /// </summary>
    public Zalvevex.Tween.TweenResultComponent tweenResult { get { return (Zalvevex.Tween.TweenResultComponent)GetComponent(TweenComponentsLookup.TweenResult); } }
    public bool hasTweenResult { get { return HasComponent(TweenComponentsLookup.TweenResult); } }

    /// <summary>
    /// Holds a value and its elapsed time together. For example, AddTweenResult(0.25f, 0.1f) stores
    /// value 0.25 with timeElapsed 0.1.
    /// </summary>
    public void AddTweenResult(float newValue, float newTimeElapsed) {
        var index = TweenComponentsLookup.TweenResult;
        var component = CreateComponent<Zalvevex.Tween.TweenResultComponent>(index);
        component.value = newValue;
        component.timeElapsed = newTimeElapsed;
        AddComponent(index, component);
    }

    /// <summary>
    /// Use Replace to update an existing result, because Add throws once TweenResult exists.
    /// </summary>
    public void ReplaceTweenResult(float newValue, float newTimeElapsed) {
        var index = TweenComponentsLookup.TweenResult;
        var component = CreateComponent<Zalvevex.Tween.TweenResultComponent>(index);
        component.value = newValue;
        component.timeElapsed = newTimeElapsed;
        ReplaceComponent(index, component);
    }

    public void RemoveTweenResult() {
        RemoveComponent(TweenComponentsLookup.TweenResult);
    }

    /// <summary>
    /// Casts the TweenScale slot; check hasTweenScale first.
    /// </summary>
    public Zalvevex.Tween.TweenScaleComponent tweenScale { get { return (Zalvevex.Tween.TweenScaleComponent)GetComponent(TweenComponentsLookup.TweenScale); } }
    public bool hasTweenScale { get { return HasComponent(TweenComponentsLookup.TweenScale); } }

    /// <summary>
    /// Stores both scale endpoints as given, in one component.
    /// </summary>
    public void AddTweenScale(UnityEngine.Vector3 newFrom, UnityEngine.Vector3 newTo) {
        var index = TweenComponentsLookup.TweenScale;
        var component = CreateComponent<Zalvevex.Tween.TweenScaleComponent>(index);
        component.from = newFrom;
        component.to = newTo;
        AddComponent(index, component);
    }

    public void ReplaceTweenScale(UnityEngine.Vector3 newFrom, UnityEngine.Vector3 newTo) {
        var index = TweenComponentsLookup.TweenScale;
        var component = CreateComponent<Zalvevex.Tween.TweenScaleComponent>(index);
        component.from = newFrom;
        component.to = newTo;
        ReplaceComponent(index, component);
    }

    public void RemoveTweenScale() {
        RemoveComponent(TweenComponentsLookup.TweenScale);
    }

    /// <summary>
    /// Casts the TweenTarget slot; check hasTweenTarget first.
    /// </summary>
    public Zalvevex.Tween.TweenTargetComponent tweenTarget { get { return (Zalvevex.Tween.TweenTargetComponent)GetComponent(TweenComponentsLookup.TweenTarget); } }
    public bool hasTweenTarget { get { return HasComponent(TweenComponentsLookup.TweenTarget); } }

    /// <summary>
    /// Keeps a reference to another entity of any context, typed as Entitas.IEntity and stored
    /// exactly as passed.
    /// </summary>
    public void AddTweenTarget(Entitas.IEntity newTarget) {
        var index = TweenComponentsLookup.TweenTarget;
        var component = CreateComponent<Zalvevex.Tween.TweenTargetComponent>(index);
        component.target = newTarget;
        AddComponent(index, component);
    }

    /// <summary>
    /// Swaps the target reference by installing a freshly filled component.
    /// </summary>
    public void ReplaceTweenTarget(Entitas.IEntity newTarget) {
        var index = TweenComponentsLookup.TweenTarget;
        var component = CreateComponent<Zalvevex.Tween.TweenTargetComponent>(index);
        component.target = newTarget;
        ReplaceComponent(index, component);
    }

    public void RemoveTweenTarget() {
        RemoveComponent(TweenComponentsLookup.TweenTarget);
    }
}
