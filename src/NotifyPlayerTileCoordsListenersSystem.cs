/*
 * Sends the player's tile coordinates to every tile-coords listener entity not flagged Destroy
 * whenever the player's TileCoords component is added or replaced.
 */
using System.Collections.Generic;
using Entitas;

public class NotifyPlayerTileCoordsListenersSystem : ReactiveSystem<CoreEntity>
{
    private IGroup<CoreEntity> _listeners;
    private Contexts _contexts;

    public NotifyPlayerTileCoordsListenersSystem(Contexts contexts) : base(contexts.core)
    {
        _contexts = contexts;
        _listeners = _contexts.core.GetGroup(CoreMatcher.AllOf(CoreMatcher.PlayerTileCoordsListener).NoneOf(CoreMatcher.Destroy));
    }

    protected override ICollector<CoreEntity> GetTrigger(IContext<CoreEntity> context)
    {
        return context.CreateCollector(CoreMatcher.AllOf(CoreMatcher.Player, CoreMatcher.TileCoords));
    }

    protected override bool Filter(CoreEntity entity)
    {
        return entity.isPlayer && entity.hasTileCoords;
    }

    protected override void Execute(List<CoreEntity> entities)
    {
        // Reads the unique player entity directly, so listeners get one call per pass however many
        // entities were collected.
        int x = _contexts.core.playerEntity.tileCoords.x;
        int y = _contexts.core.playerEntity.tileCoords.y;
        foreach (var entity in _listeners)
        {
            entity.playerTileCoordsListener.listner.OnPlayerTileCoordsChanged(x, y);
        }
    }
}
