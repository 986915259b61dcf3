/// <summary>
/// Maps each Requests component to a fixed integer index, which entities and matchers use to
/// address component slots. componentNames and componentTypes are parallel arrays read at those
/// same indices, so index 10 gives the name "ChangeSkinRequest" and the type
/// ChangeSkinRequestComponent. Adding or reordering a component means updating the constant, both
/// arrays and TotalComponents together.
/// </summary>
public static class RequestsComponentsLookup {

    public const int ChangeSkinRequestListener = 0;
    public const int RebuildBoardRequest = 1;
    public const int ChangeColorsRequest = 2;
    public const int PrewarmAssetsRequest = 3;
    public const int Destroy = 4;
    public const int ImmortalityRequest = 5;
    public const int VelocityModifierRequest = 6;
    public const int DirectionChangeQueue = 7;
    public const int MoveRequest = 8;
    public const int TapInput = 9;
    public const int ChangeSkinRequest = 10;
    public const int ExtraLifesRequest = 11;
    public const int InvincibilityRequest = 12;
    public const int UnlockSkinRequest = 13;
    public const int UnlockSkinRequestListener = 14;

    /// <summary>
    /// Size of each entity's component slot array; it must be one more than the highest index, here
    /// 14 + 1 = 15.
    /// </summary>
    public const int TotalComponents = 15;

    public static readonly string[] componentNames = {
        "ChangeSkinRequestListener",
        "RebuildBoardRequest",
        "ChangeColorsRequest",
        "PrewarmAssetsRequest",
        "Destroy",
        "ImmortalityRequest",
        "VelocityModifierRequest",
        "DirectionChangeQueue",
        "MoveRequest",
        "TapInput",
        "ChangeSkinRequest",
        "ExtraLifesRequest",
        "InvincibilityRequest",
        "UnlockSkinRequest",
        "UnlockSkinRequestListener"
    };

    /// <summary>
    /// Entries must stay in the same order as componentNames, since the context passes both arrays
    /// to ContextInfo to pair each name with its type.
    /// </summary>
    public static readonly System.Type[] componentTypes = {
        typeof(ChangeSkinRequestListenerComponent),
        typeof(Zalvevex.Board.RebuildBoardRequestComponent),
        typeof(Zalvevex.ChangeColorsRequestComponent),
        typeof(Zalvevex.Common.PrewarmAssets.PrewarmAssetsRequestComponent),
        typeof(Zalvevex.DestroyComponent),
        typeof(Zalvevex.Effect.Immortality.ImmortalityRequestComponent),
        typeof(Zalvevex.Effect.VelocityModifier.VelocityModifierRequestComponent),
        typeof(Zalvevex.GameInput.DirectionChangeQueueComponent),
        typeof(Zalvevex.GameInput.MoveRequestComponent),
        typeof(Zalvevex.GameInput.TapInputComponent),
        typeof(Zalvevex.Inventory.Skins.ChangeSkinRequestComponent),
        typeof(Zalvevex.Inventory.Skins.ExtraLifesRequestComponent),
        typeof(Zalvevex.Inventory.Skins.InvincibilityRequestComponent),
        typeof(Zalvevex.Inventory.Skins.UnlockSkinRequestComponent),
        typeof(UnlockSkinRequestListenerComponent)
    };
}
