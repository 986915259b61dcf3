public partial class Contexts : Entitas.IContexts {
    /// <summary>
    /// The context properties have public setters, so any one of them can be replaced after
    /// construction.
    /// </summary>
    public AnalyticsContext analytics { get; set; }
    public CoreContext core { get; set; }
    public MetaContext meta { get; set; }
    public RequestsContext requests { get; set; }
    public TilesContext tiles { get; set; }
    public TweenContext tween { get; set; }
    public UiContext ui { get; set; }

    /// <summary>
    /// Builds a new array on every read, always in this fixed order, and any context set to null
    /// appears as a null entry.
    /// </summary>
    public Entitas.IContext[] allContexts { get { return new Entitas.IContext [] { analytics, core, meta, requests, tiles, tween, ui }; } }
}
