/*
 * When the meta revive state is added or replaced with ModalDisplayed, resets the revive countdown
 * to the configured modal duration, which CountdownReviveModalSystem then decreases each frame.
 */
namespace Zalvevex.Revive
{
    using System.Collections.Generic;
    using Entitas;
    using Zenject;

    public class HandleReviveModalDisplayedSystem : ReactiveSystem<MetaEntity>
    {
        private Contexts _contexts;

        [Inject]
        private readonly ReviveConfig _reviveConfig;

        public HandleReviveModalDisplayedSystem(Contexts contexts) : base(contexts.meta)
        {
            this._contexts = contexts;
        }

        protected override ICollector<MetaEntity> GetTrigger(IContext<MetaEntity> context)
        {
            return context.CreateCollector(MetaMatcher.ReviveState);
        }

        protected override bool Filter(MetaEntity entity)
        {
            return entity.hasReviveState && entity.reviveState.current == ReviveState.ModalDisplayed;
        }

        protected override void Execute(List<MetaEntity> entities)
        {
            // Without this reset the countdown would start from the value left by an earlier
            // revive, which can be zero and reject at once.
            this._contexts.meta.ReplaceReviveCountdown(this._reviveConfig.modalDisplayDuration);
        }
    }
}
