/*
 * When the meta revive state becomes Confirmed, schedules a change to WaitingForInput 1.5 seconds
 * later and counts one more revive in the round. The delay is a core entity with a timer and a
 * delayed target, which HandleReviveDelaySystem applies once the entity no longer has a timer.
 */
namespace Zalvevex.Revive
{
    using Entitas;

    public class ConfirmReviveSystem : ReactiveSystem<MetaEntity>
    {
        private Contexts _contexts;

        public ConfirmReviveSystem(Contexts contexts) : base(contexts.meta)
        {
            this._contexts = contexts;
        }

        protected override ICollector<MetaEntity> GetTrigger(IContext<MetaEntity> context)
        {
            return context.CreateCollector(MetaMatcher.ReviveState.Added());
        }

        protected override bool Filter(MetaEntity entity)
        {
            return entity.hasReviveState && entity.reviveState.current == ReviveState.Confirmed;
        }

        protected override void Execute(System.Collections.Generic.List<MetaEntity> entities)
        {
            var entity = this._contexts.core.CreateEntity();
            entity.AddTimer(1.5f);
            entity.AddDelayedReviveStateChange(ReviveState.WaitingForInput);
            // revivesCount feeds the round limit in ReviveService.IsReviveAvailable.
            this.IncrementReviveCount();
        }

        private void IncrementReviveCount()
        {
            var value = this._contexts.meta.revivesCount.value;
            this._contexts.meta.ReplaceRevivesCount(value + 1);
        }
    }
}
