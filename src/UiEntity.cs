/// <summary>
/// Gives each Ui entity typed access to the nine lookup indices: seven carry one reference field
/// and get a getter, a has check and Add, Replace and Remove methods, while two are flags exposed
/// as a bool property. Valued components come from CreateComponent, which reuses an instance from
/// that index's pool when it can, and their field is filled before AddComponent or ReplaceComponent
/// runs, so anything reacting to the change already sees the new value.
/// </summary>
public sealed class UiEntity : Entitas.Entity {

    /// <summary>
    /// One shared instance per flag kind, attached whenever that kind's pool is empty; the flag
    /// setters set no field on it, so several entities can hold the same object.
    /// </summary>
    static readonly Zalvevex.InitialOffer.InitialOfferPopupOpenComponent initialOfferPopupOpenComponent = new Zalvevex.InitialOffer.InitialOfferPopupOpenComponent();
    static readonly Zalvevex.NotificationQuestionComponent notificationQuestionComponent = new Zalvevex.NotificationQuestionComponent();

    public Zalvevex.BestScoreListenerComponent bestScoreListener { get { return (Zalvevex.BestScoreListenerComponent)GetComponent(UiComponentsLookup.BestScoreListener); } }

    public bool hasBestScoreListener { get { return HasComponent(UiComponentsLookup.BestScoreListener); } }

    /// <summary>
    /// AddComponent rejects an entity that already holds this index, so use
    /// ReplaceBestScoreListener when the component may already be present.
    /// </summary>
    public void AddBestScoreListener(Zalvevex.IBestScoreListener newListener) {
        var index = UiComponentsLookup.BestScoreListener;
        var component = CreateComponent<Zalvevex.BestScoreListenerComponent>(index);
        component.listener = newListener;
        AddComponent(index, component);
    }

    /// <summary>
    /// Builds a fresh component instead of editing the current one; ReplaceComponent swaps it in,
    /// or adds it when the slot is empty, and the old instance goes back to the pool.
    /// </summary>
    public void ReplaceBestScoreListener(Zalvevex.IBestScoreListener newListener) {
        var index = UiComponentsLookup.BestScoreListener;
        var component = CreateComponent<Zalvevex.BestScoreListenerComponent>(index);
        component.listener = newListener;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Entitas refuses to remove a component the entity lacks, so check hasBestScoreListener first.
    /// </summary>
    public void RemoveBestScoreListener() {
        RemoveComponent(UiComponentsLookup.BestScoreListener);
    }

    public Zalvevex.CurrentScoreListenerComponent currentScoreListener { get { return (Zalvevex.CurrentScoreListenerComponent)GetComponent(UiComponentsLookup.CurrentScoreListener); } }

    public bool hasCurrentScoreListener { get { return HasComponent(UiComponentsLookup.CurrentScoreListener); } }

    public void AddCurrentScoreListener(Zalvevex.ICurrentScoreListener newListener) {
        var index = UiComponentsLookup.CurrentScoreListener;
        var component = CreateComponent<Zalvevex.CurrentScoreListenerComponent>(index);
        component.listener = newListener;
        AddComponent(index, component);
    }

    /// <summary>
    /// Same contract as ReplaceBestScoreListener: adds when absent, swaps when present.
    /// </summary>
    public void ReplaceCurrentScoreListener(Zalvevex.ICurrentScoreListener newListener) {
        var index = UiComponentsLookup.CurrentScoreListener;
        var component = CreateComponent<Zalvevex.CurrentScoreListenerComponent>(index);
        component.listener = newListener;
        ReplaceComponent(index, component);
    }

    public void RemoveCurrentScoreListener() {
        RemoveComponent(UiComponentsLookup.CurrentScoreListener);
    }

    public Zalvevex.InAppItemListenerComponent inAppItemListener { get { return (Zalvevex.InAppItemListenerComponent)GetComponent(UiComponentsLookup.InAppItemListener); } }

    public bool hasInAppItemListener { get { return HasComponent(UiComponentsLookup.InAppItemListener); } }

    /// <summary>
    /// This component stores its reference in instance, not in listener as the two score listener
    /// components do.
    /// </summary>
    public void AddInAppItemListener(Zalvevex.IInAppItemListener newInstance) {
        var index = UiComponentsLookup.InAppItemListener;
        var component = CreateComponent<Zalvevex.InAppItemListenerComponent>(index);
        component.instance = newInstance;
        AddComponent(index, component);
    }

    public void ReplaceInAppItemListener(Zalvevex.IInAppItemListener newInstance) {
        var index = UiComponentsLookup.InAppItemListener;
        var component = CreateComponent<Zalvevex.InAppItemListenerComponent>(index);
        component.instance = newInstance;
        ReplaceComponent(index, component);
    }

    public void RemoveInAppItemListener() {
        RemoveComponent(UiComponentsLookup.InAppItemListener);
    }

    public bool isInitialOfferPopupOpen {
        get { return HasComponent(UiComponentsLookup.InitialOfferPopupOpen); }
        set {
            // Only a real change of state touches the pool or the entity, so setting true twice
            // adds the component once and never triggers a duplicate-add error.
            if (value != isInitialOfferPopupOpen) {
                var index = UiComponentsLookup.InitialOfferPopupOpen;
                if (value) {
                    // Prefers a pooled instance left by an earlier removal; only when the pool
                    // Count is 0 is the shared static instance attached.
                    var componentPool = GetComponentPool(index);
                    var component = (componentPool.Count > 0)
                            ? componentPool.Pop()
                            : initialOfferPopupOpenComponent;

                    AddComponent(index, component);
                } else {
                    // Removal returns the component to the pool, where the next true setting may
                    // pop it from.
                    RemoveComponent(index);
                }
            }
        }
    }

    public Zalvevex.InitialOffer.InitialOfferViewComponent initialOfferView { get { return (Zalvevex.InitialOffer.InitialOfferViewComponent)GetComponent(UiComponentsLookup.InitialOfferView); } }

    public bool hasInitialOfferView { get { return HasComponent(UiComponentsLookup.InitialOfferView); } }

    public void AddInitialOfferView(Zalvevex.InitialOffer.IInitialOfferView newInstance) {
        var index = UiComponentsLookup.InitialOfferView;
        var component = CreateComponent<Zalvevex.InitialOffer.InitialOfferViewComponent>(index);
        component.instance = newInstance;
        AddComponent(index, component);
    }

    public void ReplaceInitialOfferView(Zalvevex.InitialOffer.IInitialOfferView newInstance) {
        var index = UiComponentsLookup.InitialOfferView;
        var component = CreateComponent<Zalvevex.InitialOffer.InitialOfferViewComponent>(index);
        component.instance = newInstance;
        ReplaceComponent(index, component);
    }

    public void RemoveInitialOfferView() {
        RemoveComponent(UiComponentsLookup.InitialOfferView);
    }

    public Zalvevex.Combat.NeutralizeDamageViewComponent neutralizeDamageView { get { return (Zalvevex.Combat.NeutralizeDamageViewComponent)GetComponent(UiComponentsLookup.NeutralizeDamageView); } }

    public bool hasNeutralizeDamageView { get { return HasComponent(UiComponentsLookup.NeutralizeDamageView); } }

    /// <summary>
    /// The parameter type is IDamageNeutralizeView, while the component and lookup index use the
    /// NeutralizeDamageView name.
    /// </summary>
    public void AddNeutralizeDamageView(Zalvevex.Combat.IDamageNeutralizeView newInstance) {
        var index = UiComponentsLookup.NeutralizeDamageView;
        var component = CreateComponent<Zalvevex.Combat.NeutralizeDamageViewComponent>(index);
        component.instance = newInstance;
        AddComponent(index, component);
    }

    public void ReplaceNeutralizeDamageView(Zalvevex.Combat.IDamageNeutralizeView newInstance) {
        var index = UiComponentsLookup.NeutralizeDamageView;
        var component = CreateComponent<Zalvevex.Combat.NeutralizeDamageViewComponent>(index);
        component.instance = newInstance;
        ReplaceComponent(index, component);
    }

    public void RemoveNeutralizeDamageView() {
        RemoveComponent(UiComponentsLookup.NeutralizeDamageView);
    }

    public bool isNotificationQuestion {
        get { return HasComponent(UiComponentsLookup.NotificationQuestion); }
        set {
            // Same pattern as isInitialOfferPopupOpen, using the NotificationQuestion pool and its
            // shared instance.
            if (value != isNotificationQuestion) {
                var index = UiComponentsLookup.NotificationQuestion;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = (componentPool.Count > 0)
                            ? componentPool.Pop()
                            : notificationQuestionComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Casts the stored component; read it only when hasReviveModalView is true.
    /// </summary>
    public Zalvevex.Revive.ReviveModalViewComponent reviveModalView { get { return (Zalvevex.Revive.ReviveModalViewComponent)GetComponent(UiComponentsLookup.ReviveModalView); } }

    public bool hasReviveModalView { get { return HasComponent(UiComponentsLookup.ReviveModalView); } }

    /// <summary>
    /// Takes the concrete ReviveModalView type rather than an interface and stores it in the view
    /// field.
    /// </summary>
    public void AddReviveModalView(Zalvevex.Revive.ReviveModalView newView) {
        var index = UiComponentsLookup.ReviveModalView;
        var component = CreateComponent<Zalvevex.Revive.ReviveModalViewComponent>(index);
        component.view = newView;
        AddComponent(index, component);
    }

    public void ReplaceReviveModalView(Zalvevex.Revive.ReviveModalView newView) {
        var index = UiComponentsLookup.ReviveModalView;
        var component = CreateComponent<Zalvevex.Revive.ReviveModalViewComponent>(index);
        component.view = newView;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Only removes the component and leaves the entity alive, unlike
    /// UiContext.RemoveReviveModalView, which destroys the entity.
    /// </summary>
    public void RemoveReviveModalView() {
        RemoveComponent(UiComponentsLookup.ReviveModalView);
    }

    public Zalvevex.SkinPreviewElementComponent skinPreviewElement { get { return (Zalvevex.SkinPreviewElementComponent)GetComponent(UiComponentsLookup.SkinPreviewElement); } }

    public bool hasSkinPreviewElement { get { return HasComponent(UiComponentsLookup.SkinPreviewElement); } }

    /// <summary>
    /// Throws if the entity already has a SkinPreviewElement; ReplaceSkinPreviewElement handles
    /// both the present and the absent case.
    /// </summary>
    public void AddSkinPreviewElement(Zalvevex.ISkinPreviewElement newInstance) {
        var index = UiComponentsLookup.SkinPreviewElement;
        var component = CreateComponent<Zalvevex.SkinPreviewElementComponent>(index);
        component.instance = newInstance;
        AddComponent(index, component);
    }

    public void ReplaceSkinPreviewElement(Zalvevex.ISkinPreviewElement newInstance) {
        var index = UiComponentsLookup.SkinPreviewElement;
        var component = CreateComponent<Zalvevex.SkinPreviewElementComponent>(index);
        component.instance = newInstance;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Like the other Remove methods, expects the component to be present.
    /// </summary>
    public void RemoveSkinPreviewElement() {
        RemoveComponent(UiComponentsLookup.SkinPreviewElement);
    }
}
