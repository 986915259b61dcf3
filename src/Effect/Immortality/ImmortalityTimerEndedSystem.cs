/*
 * Ends immortality once the timer on the unique immortality entity is removed, by clearing the
 * flag and hiding every registered immortality indicator.
 */
using Entitas;

namespace Zalvevex.Effect.Immortality
{
    public class ImmortalityTimerEndedSystem:ReactiveSystem<CoreEntity>
    {
        private readonly Contexts _contexts;
        
        private readonly IGroup<CoreEntity> _views;

        public ImmortalityTimerEndedSystem(Contexts contexts) : base(contexts.core)
        {
            _contexts = contexts;
            _views = contexts.core.GetGroup(CoreMatcher.ImmortalityView);
        }

        protected override ICollector<CoreEntity> GetTrigger(IContext<CoreEntity> context)
        {
            // Reacts to the removal of Timer, and the Filter limits it to the immortality entity.
            return context.CreateCollector(CoreMatcher.Timer.Removed());
        }

        protected override bool Filter(CoreEntity entity)
        {
            return entity.isImmortalityActive;
        }

        protected override void Execute(System.Collections.Generic.List<CoreEntity> entities)
        {
            // SingleEntity expects exactly one collected entity, which holds while immortality is
            // a unique flag.
            var entity = entities.SingleEntity();
            
            if (entity.flagDestroy) return;
            // If a timer was added again before this system ran, such as by a new request,
            // immortality continues.
            if (entity.hasTimer) return;
            
            //Coodditions met

            _contexts.core.isImmortalityActive = false;
            
            foreach (var v in _views)
            {
                v.immortalityView.instance.RemoveIndicator();
            }
        }
    }
}
