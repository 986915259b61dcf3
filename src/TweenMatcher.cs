/*
 * Provides cached Entitas matchers for tween entities, one per component index in
 * TweenComponentsLookup, plus pass-through helpers for composing AllOf and AnyOf matchers. Each
 * named property builds a single-index AllOf matcher on first read, attaches the lookup's
 * component names, and stores the result in a static field, so later reads return the same
 * instance. The helper methods build a new matcher on every call and cache nothing.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

/// <summary>
/// Holds only static members; its cached matchers stay alive as long as the static fields do.
/// </summary>
public sealed class TweenMatcher {
    /// <summary>
    /// Null until Destroy is first read; after that it holds the one matcher every caller shares.
    /// </summary>
    static Entitas.IMatcher<TweenEntity> _matcherDestroy;

    public static Entitas.IMatcher<TweenEntity> Destroy {
        get
        {
            // The null check means the matcher and its name array are set up once, not on every
            // property access.
            if (_matcherDestroy == null)
            {
                // AllOf returns an interface, so the cast to the concrete Matcher is what exposes
                // componentNames.
                var matcher = (Entitas.Matcher<TweenEntity>)Entitas.Matcher<TweenEntity>.AllOf(TweenComponentsLookup.Destroy);
                // Attaching the names lets the matcher's text form show component names rather
                // than bare indices.
                matcher.componentNames = TweenComponentsLookup.componentNames;
                // The field is assigned only after the names are set, so a cached matcher always
                // carries them.
                _matcherDestroy = matcher;
            }

            return _matcherDestroy;
        }
    }

    /// <summary>
    /// Cache for the DestroyTarget matcher, filled on first read.
    /// </summary>
    static Entitas.IMatcher<TweenEntity> _matcherDestroyTarget;

    /// <summary>
    /// Same lazy pattern as Destroy, on the DestroyTarget index.
    /// </summary>
    public static Entitas.IMatcher<TweenEntity> DestroyTarget {
        get
        {
            if (_matcherDestroyTarget == null)
            {
                var matcher = (Entitas.Matcher<TweenEntity>)Entitas.Matcher<TweenEntity>.AllOf(TweenComponentsLookup.DestroyTarget);
                matcher.componentNames = TweenComponentsLookup.componentNames;
                _matcherDestroyTarget = matcher;
            }

            return _matcherDestroyTarget;
        }
    }

    /// <summary>
    /// Cache for the Done matcher, filled on first read.
    /// </summary>
    static Entitas.IMatcher<TweenEntity> _matcherDone;

    /// <summary>
    /// Matches entities whose isDone flag is set.
    /// </summary>
    public static Entitas.IMatcher<TweenEntity> Done {
        get
        {
            if (_matcherDone == null)
            {
                var matcher = (Entitas.Matcher<TweenEntity>)Entitas.Matcher<TweenEntity>.AllOf(TweenComponentsLookup.Done);
                matcher.componentNames = TweenComponentsLookup.componentNames;
                _matcherDone = matcher;
            }

            return _matcherDone;
        }
    }

    /// <summary>
    /// Cache for the FallingTileTween matcher, filled on first read.
    /// </summary>
    static Entitas.IMatcher<TweenEntity> _matcherFallingTileTween;

    /// <summary>
    /// Matches entities whose isFallingTileTween flag is set.
    /// </summary>
    public static Entitas.IMatcher<TweenEntity> FallingTileTween {
        get
        {
            if (_matcherFallingTileTween == null)
            {
                var matcher = (Entitas.Matcher<TweenEntity>)Entitas.Matcher<TweenEntity>.AllOf(TweenComponentsLookup.FallingTileTween);
                matcher.componentNames = TweenComponentsLookup.componentNames;
                _matcherFallingTileTween = matcher;
            }

            return _matcherFallingTileTween;
        }
    }

    /// <summary>
    /// Cache for the MovementTween matcher, filled on first read.
    /// </summary>
    static Entitas.IMatcher<TweenEntity> _matcherMovementTween;

    /// <summary>
    /// Matches entities whose isMovementTween flag is set.
    /// </summary>
    public static Entitas.IMatcher<TweenEntity> MovementTween {
        get
        {
            if (_matcherMovementTween == null)
            {
                var matcher = (Entitas.Matcher<TweenEntity>)Entitas.Matcher<TweenEntity>.AllOf(TweenComponentsLookup.MovementTween);
                matcher.componentNames = TweenComponentsLookup.componentNames;
                _matcherMovementTween = matcher;
            }

            return _matcherMovementTween;
        }
    }

    /// <summary>
    /// Cache for the StartDelay matcher, filled on first read.
    /// </summary>
    static Entitas.IMatcher<TweenEntity> _matcherStartDelay;

    /// <summary>
    /// Matches entities that hold a StartDelay component, whatever its value.
    /// </summary>
    public static Entitas.IMatcher<TweenEntity> StartDelay {
        get
        {
            if (_matcherStartDelay == null)
            {
                var matcher = (Entitas.Matcher<TweenEntity>)Entitas.Matcher<TweenEntity>.AllOf(TweenComponentsLookup.StartDelay);
                matcher.componentNames = TweenComponentsLookup.componentNames;
                _matcherStartDelay = matcher;
            }

            return _matcherStartDelay;
        }
    }

    /// <summary>
    /// Cache for the Tweener matcher, filled on first read.
    /// </summary>
    static Entitas.IMatcher<TweenEntity> _matcherTweener;

    /// <summary>
    /// Matches entities that hold Tweener settings.
    /// </summary>
    public static Entitas.IMatcher<TweenEntity> Tweener {
        get
        {
            if (_matcherTweener == null)
            {
                var matcher = (Entitas.Matcher<TweenEntity>)Entitas.Matcher<TweenEntity>.AllOf(TweenComponentsLookup.Tweener);
                matcher.componentNames = TweenComponentsLookup.componentNames;
                _matcherTweener = matcher;
            }

            return _matcherTweener;
        }
    }

    /// <summary>
    /// Cache for the TweenPositionAxis matcher, filled on first read.
    /// </summary>
    static Entitas.IMatcher<TweenEntity> _matcherTweenPositionAxis;

    /// <summary>
    /// Matches entities that hold an axis mask.
    /// </summary>
    public static Entitas.IMatcher<TweenEntity> TweenPositionAxis {
        get
        {
            if (_matcherTweenPositionAxis == null)
            {
                var matcher = (Entitas.Matcher<TweenEntity>)Entitas.Matcher<TweenEntity>.AllOf(TweenComponentsLookup.TweenPositionAxis);
                matcher.componentNames = TweenComponentsLookup.componentNames;
                _matcherTweenPositionAxis = matcher;
            }

            return _matcherTweenPositionAxis;
        }
    }

    /// <summary>
    /// Cache for the TweenPosition matcher, filled on first read.
    /// </summary>
    static Entitas.IMatcher<TweenEntity> _matcherTweenPosition;

    /// <summary>
    /// Matches entities that hold position endpoints.
    /// </summary>
    public static Entitas.IMatcher<TweenEntity> TweenPosition {
        get
        {
            if (_matcherTweenPosition == null)
            {
                var matcher = (Entitas.Matcher<TweenEntity>)Entitas.Matcher<TweenEntity>.AllOf(TweenComponentsLookup.TweenPosition);
                matcher.componentNames = TweenComponentsLookup.componentNames;
                _matcherTweenPosition = matcher;
            }

            return _matcherTweenPosition;
        }
    }

    /// <summary>
    /// Cache for the TweenResult matcher, filled on first read.
    /// </summary>
    static Entitas.IMatcher<TweenEntity> _matcherTweenResult;

    /// <summary>
    /// Matches entities that hold a TweenResult.
    /// </summary>
    public static Entitas.IMatcher<TweenEntity> TweenResult {
        get
        {
            if (_matcherTweenResult == null)
            {
                var matcher = (Entitas.Matcher<TweenEntity>)Entitas.Matcher<TweenEntity>.AllOf(TweenComponentsLookup.TweenResult);
                matcher.componentNames = TweenComponentsLookup.componentNames;
                _matcherTweenResult = matcher;
            }

            return _matcherTweenResult;
        }
    }

    /// <summary>
    /// Cache for the TweenScale matcher, filled on first read.
    /// </summary>
    static Entitas.IMatcher<TweenEntity> _matcherTweenScale;

    /// <summary>
    /// Matches entities that hold scale endpoints.
    /// </summary>
    public static Entitas.IMatcher<TweenEntity> TweenScale {
        get
        {
            if (_matcherTweenScale == null)
            {
                var matcher = (Entitas.Matcher<TweenEntity>)Entitas.Matcher<TweenEntity>.AllOf(TweenComponentsLookup.TweenScale);
                matcher.componentNames = TweenComponentsLookup.componentNames;
                _matcherTweenScale = matcher;
            }

            return _matcherTweenScale;
        }
    }

    /// <summary>
    /// Cache for the TweenTarget matcher, filled on first read.
    /// </summary>
    static Entitas.IMatcher<TweenEntity> _matcherTweenTarget;

    /// <summary>
    /// Matches entities that reference a target entity.
    /// </summary>
    public static Entitas.IMatcher<TweenEntity> TweenTarget {
        get
        {
            if (_matcherTweenTarget == null)
            {
                var matcher = (Entitas.Matcher<TweenEntity>)Entitas.Matcher<TweenEntity>.AllOf(TweenComponentsLookup.TweenTarget);
                matcher.componentNames = TweenComponentsLookup.componentNames;
                _matcherTweenTarget = matcher;
            }

            return _matcherTweenTarget;
        }
    }

    /// <summary>
    /// Passes the indices straight to Entitas. For example, AllOf(TweenComponentsLookup.Tweener,
    /// TweenComponentsLookup.TweenResult) matches entities holding both; the result is neither
    /// cached nor given component names.
    /// </summary>
    public static Entitas.IAllOfMatcher<TweenEntity> AllOf(params int[] indices)
    {
        return Entitas.Matcher<TweenEntity>.AllOf(indices);
    }

    /// <summary>
    /// Combines existing matchers such as TweenMatcher.Tweener and TweenMatcher.Done, which Entitas
    /// merges by their indices.
    /// </summary>
    public static Entitas.IAllOfMatcher<TweenEntity> AllOf(params Entitas.IMatcher<TweenEntity>[] matchers)
    {
        return Entitas.Matcher<TweenEntity>.AllOf(matchers);
    }

    /// <summary>
    /// Matches an entity that holds at least one of the listed components; the result can still be
    /// narrowed with NoneOf.
    /// </summary>
    public static Entitas.IAnyOfMatcher<TweenEntity> AnyOf(params int[] indices)
    {
        return Entitas.Matcher<TweenEntity>.AnyOf(indices);
    }

    /// <summary>
    /// AnyOf overload that takes existing matchers instead of raw indices; it is also rebuilt on
    /// every call.
    /// </summary>
    public static Entitas.IAnyOfMatcher<TweenEntity> AnyOf(params Entitas.IMatcher<TweenEntity>[] matchers)
    {
        return Entitas.Matcher<TweenEntity>.AnyOf(matchers);
    }
}
