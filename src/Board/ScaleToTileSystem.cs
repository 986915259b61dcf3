/*
 * Copies a tile's scale onto the grounded enemy, pickup and trap standing on it whenever the
 * tile's Tile or Scale component is added or replaced. It finds those entities through three
 * position indexes that Init supplies after construction, so Init must run before the first
 * Execute. Only entities found at the tile's coordinates are affected.
 */
namespace Zalvevex.Board
{
    using System.Collections.Generic;
    using Combat;
    using Effect.Pickup;
    using Entitas;
    using Traps;
    using UnityEngine;
    using Zenject;

    public class ScaleToTileSystem : ReactiveSystem<TilesEntity>
    {
        private List<PositionIndex<CoreEntity>> _indexes;
        private float _dt;

        public ScaleToTileSystem(Contexts contexts) : base(contexts.tiles) { }

        [Inject]
        protected void Init(EnemyPositionIndex enemyIndex,
            PickupPositionIndex pickupIndex, TrapPositionIndex trapIndex)
        {
            _indexes = new List<PositionIndex<CoreEntity>>
            {
                enemyIndex,
                pickupIndex,
                trapIndex
            };
        }

        protected override ICollector<TilesEntity> GetTrigger(IContext<TilesEntity> context)
        {
            return context.CreateCollector(TilesMatcher.AllOf(
                TilesMatcher.Tile, 
                TilesMatcher.Scale));
        }

        protected override bool Filter(TilesEntity entity)
        {
            // A tile without a position is dropped here even when its scale changed.
            return entity.isTile && entity.hasPosition;
        }

        protected override void Execute(List<TilesEntity> entities)
        {
            _dt = Time.deltaTime;

            foreach (var entity in entities)
            {
                ScaleObjects(entity);
            }
        }

        private void ScaleObjects(TilesEntity tileEntity)
        {
            foreach (var index in _indexes)
            {
                var coreEntity = index.Get(tileEntity.tileCoords);
                
                // Uses the same selection rule as grounding: a grounded entity with no projectile
                // component.
                if(coreEntity != null && coreEntity.isGrounded && !coreEntity.hasProjectile)
                    ScaleObject(coreEntity, tileEntity);
            }
        }

        private void ScaleObject(CoreEntity entity, TilesEntity tileEntity)
        {
            // Using Replace means other systems that react to Scale on the core entity also see
            // the change.
            entity.ReplaceScale(tileEntity.scale.value);
        }
    }
}
