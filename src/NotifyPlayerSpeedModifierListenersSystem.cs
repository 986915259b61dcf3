/*
 * Whenever the player's Speed component changes, tells every speed-modifier listener entity not
 * flagged Destroy how the player's speed compares with the configured minimum threshold.
 */
using System.Collections.Generic;
using Entitas;
using Zalvevex;
using Zenject;

public class NotifyPlayerSpeedModifierListenersSystem : ReactiveSystem<CoreEntity>
{
    private IGroup<CoreEntity> _listeners;
    private Contexts _contexts;

    [Inject]
    private readonly PlayerConfig _playerConfig;

    public NotifyPlayerSpeedModifierListenersSystem(Contexts contexts) : base(contexts.core)
    {
        _contexts = contexts;
        _listeners = _contexts.core.GetGroup(CoreMatcher.AllOf(CoreMatcher.PlayerSpeedModifierListener).NoneOf(CoreMatcher.Destroy));
    }

    protected override ICollector<CoreEntity> GetTrigger(IContext<CoreEntity> context)
    {
        return context.CreateCollector(CoreMatcher.AllOf(CoreMatcher.Player, CoreMatcher.Speed));
    }

    protected override bool Filter(CoreEntity entity)
    {
        return entity.isPlayer && entity.hasSpeed;
    }

    protected override void Execute(List<CoreEntity> entities)
    {
        foreach (var playerEntity in entities)
        {
            // The modifier is speed divided by minSpeedThreshold: speed 8 with threshold 4 sends
            // 2, and a speed equal to the threshold sends 1.
            float value = playerEntity.speed.value / _playerConfig.parameters.minSpeedThreshold;
            foreach (var entity in _listeners)
            {
                entity.playerSpeedModifierListener.listner.OnPlayerSpeedModifierChanged(value);
            }
        }
    }
}
