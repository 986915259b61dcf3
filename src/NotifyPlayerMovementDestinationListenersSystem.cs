/*
 * Forwards each new movement destination of the player to every listener entity that holds a
 * PlayerMovementDestinationListener and is not flagged Destroy.
 */
using System.Collections.Generic;
using Entitas;

public class NotifyPlayerMovementDestinationListenersSystem : ReactiveSystem<CoreEntity>
{
    private IGroup<CoreEntity> _listeners;
    private Contexts _contexts;

    public NotifyPlayerMovementDestinationListenersSystem(Contexts contexts) : base(contexts.core)
    {
        _contexts = contexts;
        // Excluding Destroy keeps listeners already marked for removal from receiving calls.
        _listeners = _contexts.core.GetGroup(CoreMatcher.AllOf(CoreMatcher.PlayerMovementDestinationListener).NoneOf(CoreMatcher.Destroy));
    }

    protected override ICollector<CoreEntity> GetTrigger(IContext<CoreEntity> context)
    {
        return context.CreateCollector(CoreMatcher.AllOf(CoreMatcher.Player, CoreMatcher.MovementDestination));
    }

    protected override bool Filter(CoreEntity entity)
    {
        return entity.isPlayer && entity.hasMovementDestination;
    }

    protected override void Execute(List<CoreEntity> entities)
    {
        // Player is unique, so this outer loop runs for at most one entity per pass.
        foreach (var playerEntity in entities)
        {
            foreach (var entity in _listeners)
            {
                entity.playerMovementDestinationListener.listner
                    .OnPlayerMovementDestinationChanged(playerEntity.movementDestination.value);
            }
        }
    }
}
