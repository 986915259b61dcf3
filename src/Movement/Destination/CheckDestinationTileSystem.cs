/*
 * Checks a newly set movement destination against the board's tile index and cancels the move by
 * removing the destination component. Once the component is removed, the later systems in the
 * destination feature filter the entity out.
 */
using System.Collections.Generic;
using Entitas;
using Zalvevex.Board;
using Zenject;

namespace Zalvevex.Movement.Destination
{
    public class CheckDestinationTileSystem : ReactiveSystem<CoreEntity>
    {
        [Inject] private readonly TilePositionIndex _tileIndex;
        private Contexts _contexts;

        public CheckDestinationTileSystem(Contexts contexts) : base(contexts.core)
        {
        }

        protected override ICollector<CoreEntity> GetTrigger(IContext<CoreEntity> context)
        {
            return context.CreateCollector(CoreMatcher.MovementDestination);
        }

        protected override bool Filter(CoreEntity entity)
        {
            return entity.hasMovementDestination && entity.hasPosition && entity.hasSpeed;
        }

        protected override void Execute(List<CoreEntity> entities)
        {
            foreach (var e in entities) {
                CheckTile(e);
            }
        }

        protected void CheckTile(CoreEntity e)
        {
            var tileEntity = _tileIndex.Get(e.movementDestination.value);

            // With no tile at the destination, the move is cancelled unless the entity is flagged
            // for forced movement.
            if (tileEntity == null && !e.isForcedMovement) {
                e.RemoveMovementDestination();
            }

            // An existing tile that is not walkable cancels the move even for forced movement; the
            // two checks test opposite null cases, so at most one fires.
            if (tileEntity != null && tileEntity.isTile && !tileEntity.isWalkable) {
                e.RemoveMovementDestination();
            }
        }
    }
}
