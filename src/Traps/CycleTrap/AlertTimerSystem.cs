/*
 * Removes a tile's scheduled alert indicator once the scheduled time has been reached. Entities
 * are collected when their timer is removed, so only those that have received a new timer by the
 * time this system runs get past the hasTimer check.
 */
using System.Collections.Generic;
using Entitas;
using Zalvevex.Board;
using Zenject;

namespace Zalvevex.Traps.CycleTrap
{
    public class AlertTimerSystem : ReactiveSystem<TilesEntity>
    {
        [Inject]
        readonly BoardConfig _boardConfig;

        public AlertTimerSystem(Contexts contexts) : base(contexts.tiles)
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
            return entity.hasScheduleTrapAlertIndicator;
        }

        protected override void Execute(List<TilesEntity> entities)
        {
            foreach (var tilesEntity in entities)
            {
                // Disabled tiles and tiles already flagged for destruction keep their indicator.
                if (!tilesEntity.isEnabled || tilesEntity.flagDestroy)
                {
                    continue;
                }

                if (!tilesEntity.hasTimer)
                {
                    continue;
                }

                if (IsAlertTime(tilesEntity))
                {
                    tilesEntity.RemoveScheduleTrapAlertIndicator();
                }
            }
        }

        bool IsAlertTime(TilesEntity e)
        {
            float scheduledTime = e.scheduleTrapAlertIndicator.scheduledTime;

            // The indicator is removed once remaining time has fallen to the scheduled time. With
            // scheduledTime 0.5, a timeLeft of 0.4 or 0.5 removes it, while 0.6 keeps it.
            return scheduledTime >= e.timer.timeLeft;
        }
    }
}
