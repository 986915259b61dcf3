public partial class Contexts {
    /// <summary>
    /// Creates all seven contexts first, then uses reflection to find each public method marked
    /// with PostConstructorAttribute and invokes it, so index setup runs against fully assigned
    /// contexts.
    /// </summary>
    public Contexts() {
        analytics = new AnalyticsContext();
        core = new CoreContext();
        meta = new MetaContext();
        requests = new RequestsContext();
        tiles = new TilesContext();
        tween = new TweenContext();
        ui = new UiContext();
        var methods = System.Linq.Enumerable.Where(GetType().GetMethods(), method => {
            return System.Attribute.IsDefined(method, typeof(Entitas.CodeGeneration.Attributes.PostConstructorAttribute));
        });
        foreach (var method in methods) {
            // GetMethods returns methods in no guaranteed order.
            method.Invoke(this, null);
        }
    }
}
