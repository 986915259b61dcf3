public partial class Contexts {

    /// <summary>
    /// This attribute makes the Contexts constructor invoke this method by reflection after every
    /// context field is assigned.
    /// </summary>
    [Entitas.CodeGeneration.Attributes.PostConstructorAttribute]
    public void InitializeEntityIndices() {
        // Each index tracks a group and keys its entities by the component value the lambda
        // extracts; the cast in the lambda relies on the group matching only that component.
        core.AddEntityIndex((Entitas.IEntityIndex) new Entitas.PrimaryEntityIndex<CoreEntity, Zalvevex.IActor>(
            Actor,
            core.GetGroup(CoreMatcher.Actor),
            (e, c) => ((Zalvevex.ActorComponent)c).instance));
        tiles.AddEntityIndex((Entitas.IEntityIndex) new Entitas.PrimaryEntityIndex<TilesEntity, Zalvevex.IActor>(
            Actor,
            tiles.GetGroup(TilesMatcher.Actor),
            (e, c) => ((Zalvevex.ActorComponent)c).instance));
        // Maps each listener object to the one meta entity that carries it.
        meta.AddEntityIndex((Entitas.IEntityIndex) new Entitas.PrimaryEntityIndex<MetaEntity, Zalvevex.IGameStateListener>(
            GameStateListener,
            meta.GetGroup(MetaMatcher.GameStateListener),
            (e, c) => ((Zalvevex.GameStateListenerComponent)c).listener));
        // Keys a core entity by another core entity, the level entity stored in its
        // LevelViewComponent.
        core.AddEntityIndex((Entitas.IEntityIndex) new Entitas.PrimaryEntityIndex<CoreEntity, CoreEntity>(
            LevelView,
            core.GetGroup(CoreMatcher.LevelView),
            (e, c) => ((Zalvevex.Combat.LevelViewComponent)c).levelEntity));
        // This is a plain EntityIndex rather than a primary one, so many tween entities may share
        // one target and lookups return sets.
        tween.AddEntityIndex((Entitas.IEntityIndex) new Entitas.EntityIndex<TweenEntity, Entitas.IEntity>(
            TweenTarget,
            tween.GetGroup(TweenMatcher.TweenTarget),
            (e, c) => ((Zalvevex.Tween.TweenTargetComponent)c).target));
        }
}
