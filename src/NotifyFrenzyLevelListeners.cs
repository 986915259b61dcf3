/*
 * Passes the frenzy level to every registered listener whenever the FrenzyLevel component is added
 * or replaced.
 */
using System.Collections.Generic;
using Entitas;

namespace Zalvevex
{
    public class NotifyFrenzyLevelListeners : ReactiveSystem<CoreEntity>
    {
        private readonly Contexts _contexts;
        private readonly IGroup<CoreEntity> _listeners;

        public NotifyFrenzyLevelListeners(Contexts contexts)
            : base(contexts.core)
        {
            _contexts = contexts;
            // The group is built once and the context keeps it up to date, so listeners registered
            // later are still reached.
            _listeners = _contexts.core.GetGroup(CoreMatcher.FrenzyLevelListener);
        }

        protected override ICollector<CoreEntity> GetTrigger(IContext<CoreEntity> context)
        {
            return context.CreateCollector(CoreMatcher.FrenzyLevel);
        }

        protected override bool Filter(CoreEntity entity)
        {
            return entity.hasFrenzyLevel;
        }

        protected override void Execute(List<CoreEntity> entities)
        {
            foreach (var listener in _listeners)
            {
                // Each listener receives the value of the single collected frenzy entity.
                listener.frenzyLevelListener.listener.LevelChanged(entities.SingleEntity().frenzyLevel.value);
            }
        }
    }
}
