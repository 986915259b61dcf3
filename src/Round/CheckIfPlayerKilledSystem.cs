/*
 * Reports a lost round when the player entity gains Killed, by creating a meta entity with a
 * RoundResult of false that FinishRoundSystem consumes. Unlike the level check, this one has no
 * game state condition.
 */
using System.Collections.Generic;
using DG.Tweening;
using Entitas;
using Zalvevex.Revive;
using Zenject;

namespace Zalvevex.Round
{
    public class CheckIfPlayerKilledSystem : ReactiveSystem<CoreEntity>
    {
        Contexts _contexts;

        [Inject]
        readonly GameStateService _gameStateService;

        public CheckIfPlayerKilledSystem(Contexts contexts) : base(contexts.core)
        {
            _contexts = contexts;
        }

        protected override ICollector<CoreEntity> GetTrigger(IContext<CoreEntity> context)
        {
            return context.CreateCollector(CoreMatcher.AllOf(CoreMatcher.Player, CoreMatcher.Killed));
        }

        protected override bool Filter(CoreEntity entity)
        {
            return entity.isPlayer && entity.hasKilled;
        }

        protected override void Execute(List<CoreEntity> entities)
        {
            // Replace on a fresh entity simply adds the component.
            _contexts.meta.CreateEntity().ReplaceRoundResult(false);
        }
    }
}
