public partial class Contexts {
    static Contexts _sharedInstance;
    /// <summary>
    /// Creates the instance lazily on first read; setting it to null makes the next read build a
    /// fresh Contexts.
    /// </summary>
    public static Contexts sharedInstance {
        get {
            if (_sharedInstance == null) {
                _sharedInstance = new Contexts();
            }
            return _sharedInstance;
        }
        set { _sharedInstance = value; }
    }
}
