/// <summary>
/// Holds the Ui entities and gives single-instance access to two flag kinds and one view kind. Each
/// accessor finds its entity through the group for that component's matcher, and GetSingleEntity
/// returns null for an empty group but throws when the group holds more than one entity, so each of
/// these kinds must sit on at most one entity.
/// </summary>
public sealed class UiContext : Entitas.Context<UiEntity> {

    /// <summary>
    /// Passes the component count, a creation index starting at 0, the lookup names and types as
    /// context info, and a fresh UnsafeAERC per entity for reference counting.
    /// </summary>
    public UiContext()
        : base(
            UiComponentsLookup.TotalComponents,
            0,
            new Entitas.ContextInfo(
                "Ui",
                UiComponentsLookup.componentNames,
                UiComponentsLookup.componentTypes
            ),
            (entity) => new Entitas.UnsafeAERC()
        ) {
    }

    public UiEntity initialOfferPopupOpenEntity { get { return GetGroup(UiMatcher.InitialOfferPopupOpen).GetSingleEntity(); } }

    public bool isInitialOfferPopupOpen {
        get { return initialOfferPopupOpenEntity != null; }
        set {
            var entity = initialOfferPopupOpenEntity;
            // Acts only when the wanted state differs, so true while a flagged entity exists
            // changes nothing; false destroys the whole carrying entity, not just the flag.
            if (value != (entity != null)) {
                if (value) {
                    CreateEntity().isInitialOfferPopupOpen = true;
                } else {
                    entity.Destroy();
                }
            }
        }
    }

    public UiEntity notificationQuestionEntity { get { return GetGroup(UiMatcher.NotificationQuestion).GetSingleEntity(); } }

    public bool isNotificationQuestion {
        get { return notificationQuestionEntity != null; }
        set {
            var entity = notificationQuestionEntity;
            if (value != (entity != null)) {
                if (value) {
                    CreateEntity().isNotificationQuestion = true;
                } else {
                    entity.Destroy();
                }
            }
        }
    }

    public UiEntity reviveModalViewEntity { get { return GetGroup(UiMatcher.ReviveModalView).GetSingleEntity(); } }
    /// <summary>
    /// Dereferences the single entity, so it throws NullReferenceException when none exists; check
    /// hasReviveModalView first.
    /// </summary>
    public Zalvevex.Revive.ReviveModalViewComponent reviveModalView { get { return reviveModalViewEntity.reviveModalView; } }
    public bool hasReviveModalView { get { return reviveModalViewEntity != null; } }

    public UiEntity SetReviveModalView(Zalvevex.Revive.ReviveModalView newView) {
        if (hasReviveModalView) {
            throw new Entitas.EntitasException("Could not set ReviveModalView!\n" + this + " already has an entity with Zalvevex.Revive.ReviveModalViewComponent!",
                "You should check if the context already has a reviveModalViewEntity before setting it or use context.ReplaceReviveModalView().");
        }
        var entity = CreateEntity();
        entity.AddReviveModalView(newView);
        return entity;
    }

    public void ReplaceReviveModalView(Zalvevex.Revive.ReviveModalView newView) {
        var entity = reviveModalViewEntity;
        if (entity == null) {
            entity = SetReviveModalView(newView);
        } else {
            entity.ReplaceReviveModalView(newView);
        }
    }

    public void RemoveReviveModalView() {
        reviveModalViewEntity.Destroy();
    }
}
