/// <summary>
/// Maps each UI component kind to a fixed integer index and keeps two parallel arrays, names and
/// types, that the Ui context, entity and matcher classes read by that index. All of them address
/// components only through these constants, so an index, its name and its type must always change
/// together.
/// </summary>
public static class UiComponentsLookup {

    /// <summary>
    /// Each index must lie in 0..TotalComponents-1 and match the same position in componentNames
    /// and componentTypes. Order follows the full type name, so
    /// Zalvevex.Combat.NeutralizeDamageViewComponent (1) comes before
    /// Zalvevex.CurrentScoreListenerComponent (2).
    /// </summary>
    public const int BestScoreListener = 0;
    public const int NeutralizeDamageView = 1;
    public const int CurrentScoreListener = 2;
    public const int InAppItemListener = 3;
    public const int InitialOfferPopupOpen = 4;
    public const int InitialOfferView = 5;
    public const int NotificationQuestion = 6;
    public const int ReviveModalView = 7;
    public const int SkinPreviewElement = 8;

    /// <summary>
    /// Sets how many component slots each Ui entity gets; it must equal the count of index
    /// constants above and the length of both arrays.
    /// </summary>
    public const int TotalComponents = 9;

    public static readonly string[] componentNames = {
        "BestScoreListener",
        "NeutralizeDamageView",
        "CurrentScoreListener",
        "InAppItemListener",
        "InitialOfferPopupOpen",
        "InitialOfferView",
        "NotificationQuestion",
        "ReviveModalView",
        "SkinPreviewElement"
    };

    public static readonly System.Type[] componentTypes = {
        typeof(Zalvevex.BestScoreListenerComponent),
        typeof(Zalvevex.Combat.NeutralizeDamageViewComponent),
        typeof(Zalvevex.CurrentScoreListenerComponent),
        typeof(Zalvevex.InAppItemListenerComponent),
        typeof(Zalvevex.InitialOffer.InitialOfferPopupOpenComponent),
        typeof(Zalvevex.InitialOffer.InitialOfferViewComponent),
        typeof(Zalvevex.NotificationQuestionComponent),
        typeof(Zalvevex.Revive.ReviveModalViewComponent),
        typeof(Zalvevex.SkinPreviewElementComponent)
    };
}
