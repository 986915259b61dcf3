/*
 * Builds each tile entity's content as soon as its tile type is added or changed. It does this by
 * passing the entity to the Create method of the tile type object the entity stores.
 */
namespace Zalvevex.Board
{
    using System.Collections.Generic;
    using Entitas;

    public class SpawnTileSystem : ReactiveSystem<TilesEntity>
    {
        public SpawnTileSystem(Contexts contexts) : base(contexts.tiles) { }

        protected override ICollector<TilesEntity> GetTrigger(IContext<TilesEntity> context)
        {
            return context.CreateCollector(TilesMatcher.TileType);
        }

        protected override bool Filter(TilesEntity entity)
        {
            return entity.hasTileType;
        }

        protected override void Execute(List<TilesEntity> entities)
        {
            foreach (var entity in entities)
            {
                // Creation is handed off entirely, and this system adds no components itself.
                entity.tileType.value.Create(entity);
            }
        }
    }
}
