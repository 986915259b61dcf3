/*
 * For player entities that just received a destination, looks up the tile there and, if it is a
 * tile that is not walkable, calls Moved on every entity holding a move-in-place listener. It is
 * added ahead of CheckDestinationTileSystem, so it still sees the destination before that system
 * removes it.
 */
using System.Collections.Generic;
using Entitas;
using Zalvevex.Board;
using Zenject;

namespace Zalvevex.Movement.Destination
{
    public class MoveInPlaceSystem : ReactiveSystem<CoreEntity>
    {
        [Inject] private readonly TilePositionIndex _tileIndex;
        private Contexts _contexts;
        private IGroup<CoreEntity> _listeners;

        public MoveInPlaceSystem(Contexts contexts)
            : base(contexts.core)
        {
            _listeners = contexts.core.GetGroup(CoreMatcher.MoveInPlaceListener);
        }

        protected override ICollector<CoreEntity> GetTrigger(IContext<CoreEntity> context)
        {
            return context.CreateCollector(CoreMatcher.MovementDestination);
        }

        protected override bool Filter(CoreEntity entity)
        {
            return entity.hasMovementDestination && entity.hasPosition && entity.hasSpeed && entity.isPlayer;
        }

        protected override void Execute(List<CoreEntity> entities)
        {
            foreach (var e in entities) {
                var tileEntity = _tileIndex.Get(e.movementDestination.value);
                // A missing tile triggers no notification; only an existing, non-walkable tile
                // does.
                if (tileEntity != null && tileEntity.isTile && !tileEntity.isWalkable) {
                    // Listeners are notified once per blocked player in the batch, so two blocked
                    // players in one batch mean two Moved calls on each listener.
                    NotifyListeners();
                }
            }
        }

        protected void NotifyListeners()
        {
            foreach (var listener in _listeners) {
                listener.moveInPlaceListener.instance.Moved();
            }
        }
    }
}
