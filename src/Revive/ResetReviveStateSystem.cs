/*
 * Clears per-round revive bookkeeping when the game leaves PreGameplay: the used ad and free
 * revive flags and the three revive counters return to false and zero, and the ending-line
 * distance modifier raised by RebuildBoardSystem returns to zero. Each new round therefore starts
 * with the full revive allowance and the base revive price.
 */
namespace Zalvevex.Revive
{
    using System.Collections.Generic;
    using Entitas;

    public class ResetReviveStateSystem : ReactiveSystem<MetaEntity>
    {
        private Contexts _contexts;
        private IGroup<MetaEntity> _hcPurchaseGroup;

        public ResetReviveStateSystem(Contexts contexts) : base(contexts.meta)
        {
            this._contexts = contexts;
        }

        protected override ICollector<MetaEntity> GetTrigger(IContext<MetaEntity> context)
        {
            return context.CreateCollector(MetaMatcher.GameState.Added());
        }

        protected override bool Filter(MetaEntity entity)
        {
            return entity.hasGameState && entity.gameState.previous == GameState.PreGameplay;
        }

        protected override void Execute(List<MetaEntity> entities)
        {
            this._contexts.meta.ReplaceUsedAdRevive(false);
            this._contexts.meta.ReplaceUsedFreeRevive(false);
            this._contexts.meta.ReplaceRevivesForCurrencyCount(0);
            this._contexts.meta.ReplaceRevivesForAdCount(0);
            this._contexts.meta.ReplaceRevivesCount(0);
            this._contexts.tiles.ReplaceEndingLineDistanceModificator(0);
        }
    }
}
