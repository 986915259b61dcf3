/*
 * Applies queued game state changes. A core entity with DelayedGameStateChange is handled once it
 * has no Timer: its target becomes the state and the entity is flagged for destruction.
 */
using System.Collections.Generic;
using Entitas;
using Zenject;

namespace Zalvevex {
    public class HandleDelayedGameStateChangeSystem : ReactiveSystem<CoreEntity> {
        [Inject]
        private readonly GameStateService _gameStateService;

        public HandleDelayedGameStateChangeSystem(Contexts contexts) : base(contexts.core) { }

        protected override ICollector<CoreEntity> GetTrigger(IContext<CoreEntity> context) {
            return context.CreateCollector(
                CoreMatcher.AllOf(
                      CoreMatcher.DelayedGameStateChange
                )
                .NoneOf(CoreMatcher.Timer));
        }

        protected override bool Filter(CoreEntity entity) {
            return entity.hasDelayedGameStateChange && !entity.hasTimer;
        }

        protected override void Execute(List<CoreEntity> entities) {
            // With several entities in one batch, each SetState runs in turn. The last processed
            // target becomes current and the one before it becomes previous.
            foreach (CoreEntity entity in entities) {
                _gameStateService.SetState(entity.delayedGameStateChange.targetState);
                entity.flagDestroy = true;
            }
        }
    }
}
