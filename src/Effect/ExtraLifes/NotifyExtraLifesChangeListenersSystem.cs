/*
 * Sends extra-life counts to every registered listener whenever ExtraLifes is added to or removed
 * from a core entity; a removed component is reported as zero. Listeners receive the count of each
 * changed entity in turn, whichever entity it belongs to.
 */
using System.Collections.Generic;
using Entitas;

namespace Zalvevex.Effect.ExtraLifes
{
    public class NotifyExtraLifesChangeListenersSystem : ReactiveSystem<CoreEntity>
    {
        private readonly IGroup<CoreEntity> _listeners;
        public NotifyExtraLifesChangeListenersSystem(Contexts contexts) : base(contexts.core)
        {
            _listeners = contexts.core.GetGroup(CoreMatcher.ExtraLifesChangeListener);
        }

        protected override ICollector<CoreEntity> GetTrigger(IContext<CoreEntity> context)
        {
            return context.CreateCollector(CoreMatcher.ExtraLifes.AddedOrRemoved());
        }

        protected override bool Filter(CoreEntity entity)
        {
            // Accepts every collected entity, including those whose component was removed, so the
            // zero still reaches the listeners.
            return true;
        }

        protected override void Execute(List<CoreEntity> entities)
        {
            foreach (var e in entities)
            {
                UpdateViews(e);
            }
        }

        private void UpdateViews(CoreEntity e)
        {
            var amount = e.hasExtraLifes ? e.extraLifes.amount : 0;
            
            foreach (var listener in _listeners)
            {
                listener.extraLifesChangeListener.instance.OnExtraLifesChanged(amount);
            }
        }
    }
}
