/// <summary>
/// Supplies cached matchers over Requests entities, one per component index in
/// RequestsComponentsLookup, plus pass-through factories for building compound matchers. Each
/// property builds an AllOf matcher for its single index on first read, stores it in its static
/// field and returns that same instance afterwards. Groups fetched with it, such as the context's
/// single-entity lookups and the cleanup systems' groups, therefore share one matcher object. Each
/// cached matcher also receives the component name table, so its text form shows names rather than
/// bare indices.
/// </summary>
public sealed class RequestsMatcher {

    /// <summary>
    /// Null until ChangeColorsRequest is first read; from then on it holds the matcher for index 2.
    /// </summary>
    static Entitas.IMatcher<RequestsEntity> _matcherChangeColorsRequest;

    public static Entitas.IMatcher<RequestsEntity> ChangeColorsRequest {
        get {
            if (_matcherChangeColorsRequest == null) {
                // The factory returns an interface, so the cast to the concrete Matcher is needed
                // to reach componentNames.
                var matcher = (Entitas.Matcher<RequestsEntity>)Entitas.Matcher<RequestsEntity>.AllOf(RequestsComponentsLookup.ChangeColorsRequest);
                // Only affects display: the matcher's text form looks up index 2 in this table and
                // shows ChangeColorsRequest instead of the number.
                matcher.componentNames = RequestsComponentsLookup.componentNames;
                _matcherChangeColorsRequest = matcher;
            }

            // Returns the cached instance, so every caller shares one matcher object.
            return _matcherChangeColorsRequest;
        }
    }

    static Entitas.IMatcher<RequestsEntity> _matcherChangeSkinRequest;

    /// <summary>
    /// Matches index 10. DestroyChangeSkinRequestRequestsSystem builds its group from this, so
    /// every entity it matches is destroyed during cleanup.
    /// </summary>
    public static Entitas.IMatcher<RequestsEntity> ChangeSkinRequest {
        get {
            if (_matcherChangeSkinRequest == null) {
                var matcher = (Entitas.Matcher<RequestsEntity>)Entitas.Matcher<RequestsEntity>.AllOf(RequestsComponentsLookup.ChangeSkinRequest);
                matcher.componentNames = RequestsComponentsLookup.componentNames;
                _matcherChangeSkinRequest = matcher;
            }

            return _matcherChangeSkinRequest;
        }
    }

    static Entitas.IMatcher<RequestsEntity> _matcherChangeSkinRequestListener;

    /// <summary>
    /// Matches index 0, the first entry in the lookup tables.
    /// </summary>
    public static Entitas.IMatcher<RequestsEntity> ChangeSkinRequestListener {
        get {
            if (_matcherChangeSkinRequestListener == null) {
                var matcher = (Entitas.Matcher<RequestsEntity>)Entitas.Matcher<RequestsEntity>.AllOf(RequestsComponentsLookup.ChangeSkinRequestListener);
                matcher.componentNames = RequestsComponentsLookup.componentNames;
                _matcherChangeSkinRequestListener = matcher;
            }

            return _matcherChangeSkinRequestListener;
        }
    }

    static Entitas.IMatcher<RequestsEntity> _matcherDestroy;

    /// <summary>
    /// Matches index 4, selecting entities that carry DestroyComponent.
    /// </summary>
    public static Entitas.IMatcher<RequestsEntity> Destroy {
        get {
            if (_matcherDestroy == null) {
                var matcher = (Entitas.Matcher<RequestsEntity>)Entitas.Matcher<RequestsEntity>.AllOf(RequestsComponentsLookup.Destroy);
                matcher.componentNames = RequestsComponentsLookup.componentNames;
                _matcherDestroy = matcher;
            }

            return _matcherDestroy;
        }
    }

    static Entitas.IMatcher<RequestsEntity> _matcherDirectionChangeQueue;

    /// <summary>
    /// Matches index 7; the context's directionChangeQueueEntity uses this matcher to find the lone
    /// queue entity.
    /// </summary>
    public static Entitas.IMatcher<RequestsEntity> DirectionChangeQueue {
        get {
            if (_matcherDirectionChangeQueue == null) {
                var matcher = (Entitas.Matcher<RequestsEntity>)Entitas.Matcher<RequestsEntity>.AllOf(RequestsComponentsLookup.DirectionChangeQueue);
                matcher.componentNames = RequestsComponentsLookup.componentNames;
                _matcherDirectionChangeQueue = matcher;
            }

            return _matcherDirectionChangeQueue;
        }
    }

    static Entitas.IMatcher<RequestsEntity> _matcherExtraLifesRequest;

    /// <summary>
    /// Matches index 11, ExtraLifesRequestComponent.
    /// </summary>
    public static Entitas.IMatcher<RequestsEntity> ExtraLifesRequest {
        get {
            if (_matcherExtraLifesRequest == null) {
                var matcher = (Entitas.Matcher<RequestsEntity>)Entitas.Matcher<RequestsEntity>.AllOf(RequestsComponentsLookup.ExtraLifesRequest);
                matcher.componentNames = RequestsComponentsLookup.componentNames;
                _matcherExtraLifesRequest = matcher;
            }

            return _matcherExtraLifesRequest;
        }
    }

    static Entitas.IMatcher<RequestsEntity> _matcherImmortalityRequest;

    /// <summary>
    /// Matches index 5, ImmortalityRequestComponent.
    /// </summary>
    public static Entitas.IMatcher<RequestsEntity> ImmortalityRequest {
        get {
            if (_matcherImmortalityRequest == null) {
                var matcher = (Entitas.Matcher<RequestsEntity>)Entitas.Matcher<RequestsEntity>.AllOf(RequestsComponentsLookup.ImmortalityRequest);
                matcher.componentNames = RequestsComponentsLookup.componentNames;
                _matcherImmortalityRequest = matcher;
            }

            return _matcherImmortalityRequest;
        }
    }

    static Entitas.IMatcher<RequestsEntity> _matcherInvincibilityRequest;

    /// <summary>
    /// Matches index 12, InvincibilityRequestComponent.
    /// </summary>
    public static Entitas.IMatcher<RequestsEntity> InvincibilityRequest {
        get {
            if (_matcherInvincibilityRequest == null) {
                var matcher = (Entitas.Matcher<RequestsEntity>)Entitas.Matcher<RequestsEntity>.AllOf(RequestsComponentsLookup.InvincibilityRequest);
                matcher.componentNames = RequestsComponentsLookup.componentNames;
                _matcherInvincibilityRequest = matcher;
            }

            return _matcherInvincibilityRequest;
        }
    }

    static Entitas.IMatcher<RequestsEntity> _matcherMoveRequest;

    /// <summary>
    /// Matches index 8; the context's isMoveRequest reads and writes its flag through the group
    /// built from this matcher.
    /// </summary>
    public static Entitas.IMatcher<RequestsEntity> MoveRequest {
        get {
            if (_matcherMoveRequest == null) {
                var matcher = (Entitas.Matcher<RequestsEntity>)Entitas.Matcher<RequestsEntity>.AllOf(RequestsComponentsLookup.MoveRequest);
                matcher.componentNames = RequestsComponentsLookup.componentNames;
                _matcherMoveRequest = matcher;
            }

            return _matcherMoveRequest;
        }
    }

    static Entitas.IMatcher<RequestsEntity> _matcherPrewarmAssetsRequest;

    /// <summary>
    /// Matches index 3 and backs the context's isPrewarmAssetsRequest flag in the same way.
    /// </summary>
    public static Entitas.IMatcher<RequestsEntity> PrewarmAssetsRequest {
        get {
            if (_matcherPrewarmAssetsRequest == null) {
                var matcher = (Entitas.Matcher<RequestsEntity>)Entitas.Matcher<RequestsEntity>.AllOf(RequestsComponentsLookup.PrewarmAssetsRequest);
                matcher.componentNames = RequestsComponentsLookup.componentNames;
                _matcherPrewarmAssetsRequest = matcher;
            }

            return _matcherPrewarmAssetsRequest;
        }
    }

    static Entitas.IMatcher<RequestsEntity> _matcherRebuildBoardRequest;

    /// <summary>
    /// Matches index 1, RebuildBoardRequestComponent.
    /// </summary>
    public static Entitas.IMatcher<RequestsEntity> RebuildBoardRequest {
        get {
            if (_matcherRebuildBoardRequest == null) {
                var matcher = (Entitas.Matcher<RequestsEntity>)Entitas.Matcher<RequestsEntity>.AllOf(RequestsComponentsLookup.RebuildBoardRequest);
                matcher.componentNames = RequestsComponentsLookup.componentNames;
                _matcherRebuildBoardRequest = matcher;
            }

            return _matcherRebuildBoardRequest;
        }
    }

    static Entitas.IMatcher<RequestsEntity> _matcherTapInput;

    /// <summary>
    /// Matches index 9, TapInputComponent.
    /// </summary>
    public static Entitas.IMatcher<RequestsEntity> TapInput {
        get {
            if (_matcherTapInput == null) {
                var matcher = (Entitas.Matcher<RequestsEntity>)Entitas.Matcher<RequestsEntity>.AllOf(RequestsComponentsLookup.TapInput);
                matcher.componentNames = RequestsComponentsLookup.componentNames;
                _matcherTapInput = matcher;
            }

            return _matcherTapInput;
        }
    }

    static Entitas.IMatcher<RequestsEntity> _matcherUnlockSkinRequest;

    /// <summary>
    /// Matches index 13; the unlock-skin cleanup system destroys every entity this matches.
    /// </summary>
    public static Entitas.IMatcher<RequestsEntity> UnlockSkinRequest {
        get {
            if (_matcherUnlockSkinRequest == null) {
                var matcher = (Entitas.Matcher<RequestsEntity>)Entitas.Matcher<RequestsEntity>.AllOf(RequestsComponentsLookup.UnlockSkinRequest);
                matcher.componentNames = RequestsComponentsLookup.componentNames;
                _matcherUnlockSkinRequest = matcher;
            }

            return _matcherUnlockSkinRequest;
        }
    }

    static Entitas.IMatcher<RequestsEntity> _matcherUnlockSkinRequestListener;

    /// <summary>
    /// Matches index 14, the last slot, one below TotalComponents.
    /// </summary>
    public static Entitas.IMatcher<RequestsEntity> UnlockSkinRequestListener {
        get {
            if (_matcherUnlockSkinRequestListener == null) {
                var matcher = (Entitas.Matcher<RequestsEntity>)Entitas.Matcher<RequestsEntity>.AllOf(RequestsComponentsLookup.UnlockSkinRequestListener);
                matcher.componentNames = RequestsComponentsLookup.componentNames;
                _matcherUnlockSkinRequestListener = matcher;
            }

            return _matcherUnlockSkinRequestListener;
        }
    }

    static Entitas.IMatcher<RequestsEntity> _matcherVelocityModifierRequest;

    /// <summary>
    /// Matches index 6, VelocityModifierRequestComponent.
    /// </summary>
    public static Entitas.IMatcher<RequestsEntity> VelocityModifierRequest {
        get {
            if (_matcherVelocityModifierRequest == null) {
                var matcher = (Entitas.Matcher<RequestsEntity>)Entitas.Matcher<RequestsEntity>.AllOf(RequestsComponentsLookup.VelocityModifierRequest);
                matcher.componentNames = RequestsComponentsLookup.componentNames;
                _matcherVelocityModifierRequest = matcher;
            }

            return _matcherVelocityModifierRequest;
        }
    }

    /// <summary>
    /// Builds a fresh, uncached matcher that an entity satisfies only by having every listed index.
    /// Unlike the properties above, it gets no name table.
    /// </summary>
    public static Entitas.IAllOfMatcher<RequestsEntity> AllOf(params int[] indices) {
        return Entitas.Matcher<RequestsEntity>.AllOf(indices);
    }

    /// <summary>
    /// Combines existing matchers into one that requires all their indices, so the cached
    /// single-index matchers above can be passed straight in.
    /// </summary>
    public static Entitas.IAllOfMatcher<RequestsEntity> AllOf(params Entitas.IMatcher<RequestsEntity>[] matchers) {
        return Entitas.Matcher<RequestsEntity>.AllOf(matchers);
    }

    /// <summary>
    /// Builds a fresh, uncached matcher that an entity satisfies by having at least one of the
    /// listed indices.
    /// </summary>
    public static Entitas.IAnyOfMatcher<RequestsEntity> AnyOf(params int[] indices) {
        return Entitas.Matcher<RequestsEntity>.AnyOf(indices);
    }

    /// <summary>
    /// Matcher-based form of AnyOf that accepts the cached properties; for example,
    /// AnyOf(ChangeSkinRequest, UnlockSkinRequest) matches entities with index 10 or 13.
    /// </summary>
    public static Entitas.IAnyOfMatcher<RequestsEntity> AnyOf(params Entitas.IMatcher<RequestsEntity>[] matchers) {
        return Entitas.Matcher<RequestsEntity>.AnyOf(matchers);
    }
}
