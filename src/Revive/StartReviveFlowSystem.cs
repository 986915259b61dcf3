/*
 * Turns a pending game-over into a revive offer: when a core entity carries both a timer and a
 * delayed change to GameOver, and ReviveService reports a revive available, the delayed target is
 * replaced with Revive. RejectReviveSystem's own delayed change targets PreGameplay, so it never
 * matches this filter and is not redirected.
 */
namespace Zalvevex.Revive
{
    using System.Collections.Generic;
    using Entitas;
    using UnityEngine;
    using Zenject;

    public class StartReviveFlowSystem : ReactiveSystem<CoreEntity>
    {
        private Contexts _contexts;

        [Inject]
        private readonly GameStateService _gameStateService;

        [Inject]
        private readonly ReviveService _reviveService;

        public StartReviveFlowSystem(Contexts contexts) : base(contexts.core)
        {
            this._contexts = contexts;
        }

        protected override ICollector<CoreEntity> GetTrigger(IContext<CoreEntity> context)
        {
            return context.CreateCollector(CoreMatcher.AllOf(CoreMatcher.Timer, CoreMatcher.DelayedGameStateChange));
        }

        protected override bool Filter(CoreEntity entity)
        {
            return entity.hasTimer && entity.hasDelayedGameStateChange && entity.delayedGameStateChange.targetState == GameState.GameOver;
        }

        protected override void Execute(List<CoreEntity> entities)
        {
            foreach (var entity in entities)
            {
                if (this._reviveService.IsReviveAvailable())
                {
                    entity.ReplaceDelayedGameStateChange(GameState.Revive);
                }
            }
        }
    }
}
