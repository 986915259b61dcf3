/*
 * Broadcasts each game state change to every registered listener, calling StateChanged with the
 * previous and current states from the unique component.
 */
using System.Collections.Generic;
using Entitas;

namespace Zalvevex {
    public class NotifyGameStateListenersSystem : ReactiveSystem<MetaEntity> {
        private Contexts            _contexts;
        private IGroup<MetaEntity>  _listenerGroup;

        public NotifyGameStateListenersSystem(Contexts contexts) : base(contexts.meta)
        {
            _contexts          = contexts;
            // The group stays up to date as listener entities come and go, so it is built once
            // here.
            _listenerGroup     = _contexts.meta.GetGroup(MetaMatcher.GameStateListener);
        }

        protected override ICollector<MetaEntity> GetTrigger(IContext<MetaEntity> context)
        {
            return context.CreateCollector(MetaMatcher.GameState.Added());
        }

        protected override bool Filter(MetaEntity entity)
        {
            return entity.hasGameState;
        }

        protected override void Execute(List<MetaEntity> entities)
        {
            // Listeners are called once per batch with the state as it is now, even if it changed
            // several times since the last run.
            var listeners                   = _listenerGroup.GetEntities();
            GameStateComponent gameState    = _contexts.meta.gameState;

            foreach (MetaEntity entity in listeners) {
                entity.gameStateListener.listener.StateChanged(gameState.previous, gameState.current);
            }
        }
    }
}
