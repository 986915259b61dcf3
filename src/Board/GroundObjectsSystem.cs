/*
 * Lowers grounded core entities onto the tile under them whenever a tile's Tile or Position
 * component is added or replaced. For each such tile it looks up an enemy, a pickup and a trap at
 * the tile's coordinates through three position indexes. Init must inject these indexes before the
 * first Execute. An entity above the tile sinks toward it at a fixed speed, and an entity at or
 * below the tile is placed exactly on it.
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

    public class GroundObjectsSystem : ReactiveSystem<TilesEntity>
    {
        private List<PositionIndex<CoreEntity>> _indexes;
        /// <summary>
        /// The frame delta is captured once per Execute, so every entity in the batch sinks by the
        /// same step.
        /// </summary>
        private float _dt;

        public GroundObjectsSystem(Contexts contexts) : base(contexts.tiles) { }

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
                TilesMatcher.Position));
        }

        protected override bool Filter(TilesEntity entity)
        {
            return entity.isTile && entity.hasPosition;
        }

        protected override void Execute(List<TilesEntity> entities)
        {
            _dt = Time.deltaTime;

            foreach (var entity in entities)
            {
                GroundObjects(entity);
            }
        }

        private void GroundObjects(TilesEntity tileEntity)
        {
            foreach (var index in _indexes)
            {
                var coreEntity = index.Get(tileEntity.tileCoords);
                
                // Entities that carry a projectile component keep their own height.
                if(coreEntity != null && coreEntity.isGrounded && !coreEntity.hasProjectile)
                    GroundObject(coreEntity, tileEntity);
            }
        }

        private void GroundObject(CoreEntity entity, TilesEntity tileEntity)
        {
            var pos = entity.position.value;
            
            // Example: at 60 fps (dt about 0.0167) an object at y 1.0 over a tile at y 0 moves to
            // about 0.95. Max stops it from dropping below the tile.
            if(pos.y > tileEntity.position.value.y)
                pos.y = Mathf.Max(tileEntity.position.value.y, pos.y - 3f * _dt);
            else
                pos.y = tileEntity.position.value.y;
            
            entity.ReplacePosition(pos);
        }
    }
}
