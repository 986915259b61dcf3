/*
 * Broadcasts each new or replaced revive state to every meta entity carrying a revive-state
 * listener. The state sits on one unique meta entity, so SingleEntity expects exactly that one
 * entity in the batch.
 */
namespace Zalvevex.Revive
{
    using System.Collections.Generic;
    using Entitas;

    public class NotifyReviveStateListenersSystem : ReactiveSystem<MetaEntity>
    {
        private Contexts _contexts;
        private IGroup<MetaEntity> _listenerGroup;

        public NotifyReviveStateListenersSystem(Contexts contexts) : base(contexts.meta)
        {
            this._contexts = contexts;
            this._listenerGroup = this._contexts.meta.GetGroup(MetaMatcher.ReviveStateListener);
        }

        protected override ICollector<MetaEntity> GetTrigger(IContext<MetaEntity> context)
        {
            return context.CreateCollector(MetaMatcher.ReviveState.Added());
        }

        protected override bool Filter(MetaEntity entity)
        {
            return entity.hasReviveState;
        }

        protected override void Execute(List<MetaEntity> entities)
        {
            var stateEntity = entities.SingleEntity();
            // GetEntities returns an array snapshot, so a listener that adds or removes listeners
            // during its callback does not disturb this loop.
            var listeners = this._listenerGroup.GetEntities();

            foreach (var listener in listeners)
            {
                listener.reviveStateListener.listener.OnReviveStateChanged(stateEntity.reviveState.current);
            }
        }
    }
}
