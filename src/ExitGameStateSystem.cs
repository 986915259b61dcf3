/*
 * Base class for reactive systems that run a hook whenever the unique meta game state leaves a
 * chosen state. Subclasses pass that state to the constructor and implement OnExit, which receives
 * the newly entered state.
 */
using System.Collections.Generic;
using Entitas;

namespace Zalvevex {
    public abstract class ExitGameStateSystem : ReactiveSystem<MetaEntity> {
        private GameState       _state;
        protected Contexts      _contexts;

        protected abstract void OnExit(GameState current);

        public ExitGameStateSystem(Contexts contexts, GameState state)
            : base(contexts.meta)
        {
            _contexts   = contexts;
            _state      = state;
        }

        protected override ICollector<MetaEntity> GetTrigger(IContext<MetaEntity> context)
        {
            return context.CreateCollector(MetaMatcher.GameState.Added());
        }

        protected override bool Filter(MetaEntity entity)
        {
            // Checking previous rather than current is what makes this fire on leaving _state.
            // With _state Gameplay, a change from Gameplay to GameOver matches and OnExit gets
            // GameOver.
            return (entity.hasGameState && entity.gameState.previous == _state);
        }

        protected override void Execute(List<MetaEntity> entities)
        {
            MetaEntity entity = entities.SingleEntity();
            OnExit(entity.gameState.current);
        }
    }
}
