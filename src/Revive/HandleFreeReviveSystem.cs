/*
 * Turns a free-revive request on the meta context into a confirmed revive: it clears the request
 * flag, marks the free revive as used this round and sets the revive state to Confirmed, which
 * ConfirmReviveSystem and RebuildBoardSystem then act on.
 */
namespace Zalvevex.Revive
{
    using System.Collections.Generic;
    using Entitas;

    public class HandleFreeReviveSystem : ReactiveSystem<MetaEntity>
    {
        private readonly Contexts _contexts;

        public HandleFreeReviveSystem(Contexts contexts) : base(contexts.meta)
        {
            this._contexts = contexts;
        }

        protected override ICollector<MetaEntity> GetTrigger(IContext<MetaEntity> context)
        {
            return context.CreateCollector(MetaMatcher.ReviveForFreeRequest);
        }

        protected override bool Filter(MetaEntity entity)
        {
            return entity.isReviveForFreeRequest;
        }

        protected override void Execute(List<MetaEntity> entities)
        {
            this._contexts.meta.isReviveForFreeRequest = false;
            this._contexts.meta.ReplaceUsedFreeRevive(true);
            this._contexts.meta.ReplaceReviveState(ReviveState.Confirmed);
        }
    }
}
