/*
 * Base for systems that act when the game state becomes a chosen value. It reacts to GameState
 * being set on the meta entity and keeps only entities whose current state equals the one given to
 * the constructor. It then calls OnEnter with the state that was left, taken from
 * gameState.previous.
 */
using System.Collections.Generic;
using Entitas;

namespace Zalvevex
{
    public abstract class EnterGameStateSystem : ReactiveSystem<MetaEntity>
    {
        private GameState _state;
        protected Contexts _contexts;

        public EnterGameStateSystem(Contexts contexts, GameState state) : base(contexts.meta)
        {
            _state = state;
            _contexts = contexts;
        }

        protected override ICollector<MetaEntity> GetTrigger(IContext<MetaEntity> context)
        {
            return context.CreateCollector(MetaMatcher.GameState.Added());
        }

        protected override bool Filter(MetaEntity entity)
        {
            return entity.hasGameState && entity.gameState.current == _state;
        }

        protected override void Execute(List<MetaEntity> entities)
        {
            var metaEntity = entities.SingleEntity();

            OnEnter(metaEntity.gameState.previous);
        }

        protected abstract void OnEnter(GameState previous);
    }
}
