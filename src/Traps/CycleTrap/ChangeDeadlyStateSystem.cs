/*
 * Applies trap state requests by copying the requested state from each newly added
 * RequestTrapStateChange component into the tile's isDeadly flag.
 */
using System.Collections.Generic;
using Entitas;
using Zalvevex.Board;
using Zenject;

namespace Zalvevex.Traps.CycleTrap
{
    public class ChangeDeadlyStateSystem : ReactiveSystem<TilesEntity>
    {
        [Inject]
        readonly BoardConfig _boardConfig;

        public ChangeDeadlyStateSystem(Contexts contexts) : base(contexts.tiles)
        {
        }

        protected override ICollector<TilesEntity> GetTrigger(IContext<TilesEntity> context)
        {
            return context.CreateCollector(
                TilesMatcher.RequestTrapStateChange.Added()
            );
        }

        protected override bool Filter(TilesEntity entity)
        {
            return entity.hasRequestTrapStateChange;
        }

        protected override void Execute(List<TilesEntity> entities)
        {
            foreach (var tilesEntity in entities)
            {
                ChangeDeadlyFlag(tilesEntity);
            }
        }

        protected void ChangeDeadlyFlag(TilesEntity entity)
        {
            bool newTrapState = entity.requestTrapStateChange.newTrapState;
            // The flag is assigned rather than toggled, so applying the same request twice leaves
            // the same state.
            entity.isDeadly = newTrapState;
        }
    }
}
