/// <summary>
/// Lookup helpers for the indices registered in InitializeEntityIndices. Each helper fetches an
/// index by its string name and casts it to the generic type it was registered with, so the name
/// and the types must stay in step with that registration.
/// </summary>
public static class ContextsExtensions {
    public static CoreEntity GetEntityWithActor(this CoreContext context, Zalvevex.IActor instance) {
        // Returns the single core entity whose ActorComponent holds this instance, because the
        // index is primary.
        return ((Entitas.PrimaryEntityIndex<CoreEntity, Zalvevex.IActor>)context.GetEntityIndex("Actor")).GetEntity(instance);
    }

    public static TilesEntity GetEntityWithActor(this TilesContext context, Zalvevex.IActor instance) {
        return ((Entitas.PrimaryEntityIndex<TilesEntity, Zalvevex.IActor>)context.GetEntityIndex("Actor")).GetEntity(instance);
    }

    public static MetaEntity GetEntityWithGameStateListener(this MetaContext context, Zalvevex.IGameStateListener listener) {
        return ((Entitas.PrimaryEntityIndex<MetaEntity, Zalvevex.IGameStateListener>)context.GetEntityIndex("GameStateListener")).GetEntity(listener);
    }

    public static CoreEntity GetEntityWithLevelView(this CoreContext context, CoreEntity levelEntity) {
        // Finds the core entity whose LevelViewComponent refers to the given level entity.
        return ((Entitas.PrimaryEntityIndex<CoreEntity, CoreEntity>)context.GetEntityIndex("LevelView")).GetEntity(levelEntity);
    }

    /// <summary>
    /// Returns a set because this index is not primary, so several tween entities can share one
    /// target.
    /// </summary>
    public static System.Collections.Generic.HashSet<TweenEntity> GetEntitiesWithTweenTarget(this TweenContext context, Entitas.IEntity target) {
        return ((Entitas.EntityIndex<TweenEntity, Entitas.IEntity>)context.GetEntityIndex("TweenTarget")).GetEntities(target);
    }
}
