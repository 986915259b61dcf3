public partial class Contexts {
    /// <summary>
    /// Names for registering and fetching indices; "Actor" serves both core and tiles, since each
    /// context holds its own indices.
    /// </summary>
    public const string Actor = "Actor";
    public const string GameStateListener = "GameStateListener";
    public const string LevelView = "LevelView";
    public const string TweenTarget = "TweenTarget";
}
