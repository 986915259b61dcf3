/*
 * Drives the cycle trap cycle: for each cycle trap tile whose timer was removed and not replaced,
 * requests the opposite of its current deadly state.
 */
using System.Collections.Generic;
using Entitas;

namespace Zalvevex.Traps.CycleTrap
{
    public class CycleTimerSystem : ReactiveSystem<TilesEntity>
    {
        public CycleTimerSystem(Contexts contexts) : base(contexts.tiles)
        {
        }

        protected override ICollector<TilesEntity> GetTrigger(IContext<TilesEntity> context)
        {
            return context.CreateCollector(
                TilesMatcher.Timer.Removed()
            );
        }

        protected override bool Filter(TilesEntity entity)
        {
            return entity.hasCycleTrapTile;
        }

        protected override void Execute(List<TilesEntity> entities)
        {
            foreach (var tilesEntity in entities)
            {
                // A tile that already has a timer again had its next cycle set up before this
                // system ran, so no flip is requested; disabled and destroy-flagged tiles are
                // skipped as well.
                if (!tilesEntity.isEnabled || tilesEntity.flagDestroy || tilesEntity.hasTimer)
                {
                    continue;
                }

                // Replace is used because Entitas throws when a component is added twice, and a
                // request still pending from earlier must be overwritten.
                tilesEntity.ReplaceRequestTrapStateChange(!tilesEntity.isDeadly);
            }
        }
    }
}
