/// <summary>
/// Builds matchers that select Ui entities by component index, both ad-hoc combinations through
/// AllOf and AnyOf and one cached single-component matcher per lookup index. Each cached matcher is
/// created on first access, stored in a static field and returned as the same instance afterwards,
/// so every caller asking for it shares one matcher object. Every cached matcher carries the
/// lookup's name array, so its printed form shows component names instead of bare indices.
/// </summary>
public sealed class UiMatcher {

    /// <summary>
    /// Accepts raw indices, normally the UiComponentsLookup constants; the returned matcher can be
    /// narrowed further with AnyOf or NoneOf.
    /// </summary>
    public static Entitas.IAllOfMatcher<UiEntity> AllOf(params int[] indices) {
        return Entitas.Matcher<UiEntity>.AllOf(indices);
    }

    /// <summary>
    /// Combines existing matchers, such as the cached ones below, into one that requires all of
    /// their indices.
    /// </summary>
    public static Entitas.IAllOfMatcher<UiEntity> AllOf(params Entitas.IMatcher<UiEntity>[] matchers) {
        return Entitas.Matcher<UiEntity>.AllOf(matchers);
    }

    /// <summary>
    /// Matches entities that hold at least one of the given indices.
    /// </summary>
    public static Entitas.IAnyOfMatcher<UiEntity> AnyOf(params int[] indices) {
        return Entitas.Matcher<UiEntity>.AnyOf(indices);
    }

    public static Entitas.IAnyOfMatcher<UiEntity> AnyOf(params Entitas.IMatcher<UiEntity>[] matchers) {
        return Entitas.Matcher<UiEntity>.AnyOf(matchers);
    }

    /// <summary>
    /// Null until BestScoreListener is first read, and never reset afterwards.
    /// </summary>
    static Entitas.IMatcher<UiEntity> _matcherBestScoreListener;

    public static Entitas.IMatcher<UiEntity> BestScoreListener {
        get {
            if (_matcherBestScoreListener == null) {
                // AllOf returns the interface, so the cast to the concrete Matcher type is needed
                // to reach the settable componentNames.
                var matcher = (Entitas.Matcher<UiEntity>)Entitas.Matcher<UiEntity>.AllOf(UiComponentsLookup.BestScoreListener);
                // Without these names the matcher's string form and error messages would show
                // index 0 instead of BestScoreListener.
                matcher.componentNames = UiComponentsLookup.componentNames;
                _matcherBestScoreListener = matcher;
            }

            return _matcherBestScoreListener;
        }
    }

    static Entitas.IMatcher<UiEntity> _matcherCurrentScoreListener;

    public static Entitas.IMatcher<UiEntity> CurrentScoreListener {
        get {
            if (_matcherCurrentScoreListener == null) {
                // Index 2 in the lookup, so this matcher accepts entities whose slot 2 is filled.
                var matcher = (Entitas.Matcher<UiEntity>)Entitas.Matcher<UiEntity>.AllOf(UiComponentsLookup.CurrentScoreListener);
                matcher.componentNames = UiComponentsLookup.componentNames;
                _matcherCurrentScoreListener = matcher;
            }

            return _matcherCurrentScoreListener;
        }
    }

    static Entitas.IMatcher<UiEntity> _matcherInAppItemListener;

    public static Entitas.IMatcher<UiEntity> InAppItemListener {
        get {
            if (_matcherInAppItemListener == null) {
                var matcher = (Entitas.Matcher<UiEntity>)Entitas.Matcher<UiEntity>.AllOf(UiComponentsLookup.InAppItemListener);
                matcher.componentNames = UiComponentsLookup.componentNames;
                _matcherInAppItemListener = matcher;
            }

            return _matcherInAppItemListener;
        }
    }

    static Entitas.IMatcher<UiEntity> _matcherInitialOfferPopupOpen;

    public static Entitas.IMatcher<UiEntity> InitialOfferPopupOpen {
        get {
            if (_matcherInitialOfferPopupOpen == null) {
                // UiContext uses this matcher to find the one entity flagged
                // InitialOfferPopupOpen.
                var matcher = (Entitas.Matcher<UiEntity>)Entitas.Matcher<UiEntity>.AllOf(UiComponentsLookup.InitialOfferPopupOpen);
                matcher.componentNames = UiComponentsLookup.componentNames;
                _matcherInitialOfferPopupOpen = matcher;
            }

            return _matcherInitialOfferPopupOpen;
        }
    }

    static Entitas.IMatcher<UiEntity> _matcherInitialOfferView;

    public static Entitas.IMatcher<UiEntity> InitialOfferView {
        get {
            if (_matcherInitialOfferView == null) {
                var matcher = (Entitas.Matcher<UiEntity>)Entitas.Matcher<UiEntity>.AllOf(UiComponentsLookup.InitialOfferView);
                matcher.componentNames = UiComponentsLookup.componentNames;
                _matcherInitialOfferView = matcher;
            }

            return _matcherInitialOfferView;
        }
    }

    static Entitas.IMatcher<UiEntity> _matcherNeutralizeDamageView;

    public static Entitas.IMatcher<UiEntity> NeutralizeDamageView {
        get {
            if (_matcherNeutralizeDamageView == null) {
                var matcher = (Entitas.Matcher<UiEntity>)Entitas.Matcher<UiEntity>.AllOf(UiComponentsLookup.NeutralizeDamageView);
                matcher.componentNames = UiComponentsLookup.componentNames;
                _matcherNeutralizeDamageView = matcher;
            }

            return _matcherNeutralizeDamageView;
        }
    }

    static Entitas.IMatcher<UiEntity> _matcherNotificationQuestion;

    public static Entitas.IMatcher<UiEntity> NotificationQuestion {
        get {
            if (_matcherNotificationQuestion == null) {
                // Likewise backs UiContext.notificationQuestionEntity.
                var matcher = (Entitas.Matcher<UiEntity>)Entitas.Matcher<UiEntity>.AllOf(UiComponentsLookup.NotificationQuestion);
                matcher.componentNames = UiComponentsLookup.componentNames;
                _matcherNotificationQuestion = matcher;
            }

            return _matcherNotificationQuestion;
        }
    }

    static Entitas.IMatcher<UiEntity> _matcherReviveModalView;

    public static Entitas.IMatcher<UiEntity> ReviveModalView {
        get {
            if (_matcherReviveModalView == null) {
                // Backs UiContext.reviveModalViewEntity, whose group must hold at most one entity.
                var matcher = (Entitas.Matcher<UiEntity>)Entitas.Matcher<UiEntity>.AllOf(UiComponentsLookup.ReviveModalView);
                matcher.componentNames = UiComponentsLookup.componentNames;
                _matcherReviveModalView = matcher;
            }

            return _matcherReviveModalView;
        }
    }

    static Entitas.IMatcher<UiEntity> _matcherSkinPreviewElement;

    public static Entitas.IMatcher<UiEntity> SkinPreviewElement {
        get {
            if (_matcherSkinPreviewElement == null) {
                // Index 8 is the last one; a new lookup entry would need its own field and
                // property built the same way.
                var matcher = (Entitas.Matcher<UiEntity>)Entitas.Matcher<UiEntity>.AllOf(UiComponentsLookup.SkinPreviewElement);
                matcher.componentNames = UiComponentsLookup.componentNames;
                _matcherSkinPreviewElement = matcher;
            }

            return _matcherSkinPreviewElement;
        }
    }
}
