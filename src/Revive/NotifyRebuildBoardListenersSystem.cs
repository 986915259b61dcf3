/*
 * When core entities are marked to rebuild the board, calls OnRebuildBoard on every rebuild-board
 * listener once per marked entity, flags each marker for destruction and then sets the player's
 * height to zero. The listener group is built once in the constructor and stays current as
 * listener entities come and go.
 */
namespace Zalvevex.Revive
{
    using System.Collections.Generic;
    using Board;
    using Entitas;
    using UnityEngine;

    public class NotifyRebuildBoardListenersSystem : ReactiveSystem<CoreEntity>
    {
        private Contexts _contexts;
        private IGroup<CoreEntity> _listeners;

        public NotifyRebuildBoardListenersSystem(Contexts contexts) : base(contexts.core)
        {
            this._contexts = contexts;
            this._listeners = this._contexts.core.GetGroup(CoreMatcher.RebuildBoardListener);
        }

        protected override ICollector<CoreEntity> GetTrigger(IContext<CoreEntity> context)
        {
            return context.CreateCollector(CoreMatcher.RebuildBoard);
        }

        protected override bool Filter(CoreEntity entity)
        {
            return entity.isRebuildBoard;
        }

        protected override void Execute(List<CoreEntity> entities)
        {
            foreach (var entity in entities)
            {
                foreach (var listenerEntity in this._listeners)
                {
                    listenerEntity.rebuildBoardListener.listener.OnRebuildBoard();
                }

                entity.flagDestroy = true;
            }

            var playerPosition = this._contexts.core.playerEntity.position.value;
            // Only y changes: a player at (12, -3, 5) ends at (12, 0, 5).
            this._contexts.core.playerEntity.ReplacePosition(new Vector3(playerPosition.x, 0, playerPosition.z));
        }
    }
}
