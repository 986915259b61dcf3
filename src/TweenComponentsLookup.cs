/// <summary>
/// Index table for the tween component set. Each constant is an index into componentNames and
/// componentTypes, so all three must stay in the same order.
/// </summary>
public static class TweenComponentsLookup {

    public const int FallingTileTween = 0;
    public const int Destroy = 1;
    public const int MovementTween = 2;
    public const int DestroyTarget = 3;
    public const int Done = 4;
    public const int StartDelay = 5;
    public const int Tweener = 6;
    public const int TweenPositionAxis = 7;
    public const int TweenPosition = 8;
    public const int TweenResult = 9;
    public const int TweenScale = 10;
    public const int TweenTarget = 11;

    /// <summary>
    /// TotalComponents equals the length of both arrays: 12 covers indices 0 through 11.
    /// </summary>
    public const int TotalComponents = 12;

    /// <summary>
    /// The name at each index matches its constant; for example, componentNames[9] is "TweenResult"
    /// and TweenResult is 9.
    /// </summary>
    public static readonly string[] componentNames = {
        "FallingTileTween",
        "Destroy",
        "MovementTween",
        "DestroyTarget",
        "Done",
        "StartDelay",
        "Tweener",
        "TweenPositionAxis",
        "TweenPosition",
        "TweenResult",
        "TweenScale",
        "TweenTarget"
    };

    /// <summary>
    /// The type at each index matches its constant; for example, componentTypes[TweenScale], which
    /// is index 10, is TweenScaleComponent. Adding a component means adding a constant, a name and
    /// a type at the same index and raising TotalComponents.
    /// </summary>
    public static readonly System.Type[] componentTypes = {
        typeof(Zalvevex.Board.FallingTileTweenComponent),
        typeof(Zalvevex.DestroyComponent),
        typeof(Zalvevex.Movement.MovementTweenComponent),
        typeof(Zalvevex.Tween.DestroyTargetComponent),
        typeof(Zalvevex.Tween.DoneComponent),
        typeof(Zalvevex.Tween.StartDelayComponent),
        typeof(Zalvevex.Tween.TweenerComponent),
        typeof(Zalvevex.Tween.TweenPositionAxisComponent),
        typeof(Zalvevex.Tween.TweenPositionComponent),
        typeof(Zalvevex.Tween.TweenResultComponent),
        typeof(Zalvevex.Tween.TweenScaleComponent),
        typeof(Zalvevex.Tween.TweenTargetComponent)
    };
}
