/*
 * Resets the frenzy level to zero once its countdown runs out. FrenzyTimerSystem removes the
 * FrenzyTimer component when time expires, this system reacts to that removal, and
 * NotifyFrenzyLevelListeners then passes the zero level on to listeners.
 */
using System.Collections.Generic;
using Entitas;
using Zenject;

namespace Zalvevex
{
    public class DecreaseFrenzyLevelSystem : ReactiveSystem<CoreEntity>
    {
        private readonly Contexts _contexts;
    
        [Inject]
        private readonly FrenzyConfig _frenzyConfig;
    
        public DecreaseFrenzyLevelSystem(Contexts contexts)
            : base(contexts.core)
        {
            _contexts = contexts;
        }

        protected override ICollector<CoreEntity> GetTrigger(IContext<CoreEntity> context)
        {
            return context.CreateCollector(CoreMatcher.FrenzyTimer.Removed());
        }

        protected override bool Filter(CoreEntity entity)
        {
            // The timer check skips an entity whose timer was added again after the removal, as
            // IncreaseFrenzyLevelSystem does on a kill, so the level is kept in that case.
            return entity.hasFrenzyLevel && !entity.hasFrenzyTimer;
        }

        protected override void Execute(List<CoreEntity> entities)
        {
            entities.SingleEntity().ReplaceFrenzyLevel(0);
        }
    }
}
