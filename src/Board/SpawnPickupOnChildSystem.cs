/*
 * When a tile gains a tileset child component and is not flagged don't-spawn, asks the parent
 * tileset for the pickup defined at the tile's local position. If there is one, a new core entity
 * is created for it at the tile's world position. The tile is then marked don't-spawn, so later
 * checks that read the flag treat it as occupied.
 */
using System.Collections.Generic;
using Entitas;
using Zalvevex.Effect.Pickup;

namespace Zalvevex.Board
{
    public class SpawnPickupOnChildSystem : ReactiveSystem<TilesEntity>
    {
        readonly Contexts _contexts;

        public SpawnPickupOnChildSystem(Contexts contexts) : base(contexts.tiles)
        {
            _contexts = contexts;
        }

        protected override ICollector<TilesEntity> GetTrigger(IContext<TilesEntity> context)
        {
            return context.CreateCollector(TilesMatcher.TilesetChild);
        }

        protected override bool Filter(TilesEntity entity)
        {
            return entity.hasTilesetChild && !entity.flagDontSpawn;
        }

        protected override void Execute(List<TilesEntity> entities)
        {
            foreach (var tilesEntity in entities)
            {
                AddPickup(tilesEntity);
            }
        }

        void AddPickup(TilesEntity tileEntity)
        {
            var comp = tileEntity.tilesetChild;
            BasicPickup pickup = comp.parent.tilesetInstance.tileset.GetPickup(comp.localPos);

            // With no pickup at this position, no entity is created and flagDontSpawn is left
            // unchanged.
            if (pickup != null)
            {
                CoreEntity entity = _contexts.core.CreateEntity();
                pickup.Create(entity, tileEntity.position.value, true);
                tileEntity.flagDontSpawn = true;
            }
        }
    }
}
