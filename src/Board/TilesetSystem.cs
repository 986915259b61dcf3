/*
 * Groups the tileset systems into one feature that runs them in the order added. Tiles are
 * attached to existing tilesets before new tilesets spawn, and pickup and enemy spawning come
 * before the don't-spawn flag system.
 */
using Zenject;

namespace Zalvevex.Board
{
    public class TilesetSystem : InjectableFeature
    {
        public TilesetSystem(Contexts contexts)
        {
            Add(new AddExistingChildrenSystem(contexts));
            Add(new SpawnTilesetSystem(contexts));
            Add(new AddNewChildrenSystem(contexts));
            Add(new SpawnPickupOnChildSystem(contexts));
            Add(new SpawnEnemyOnChildSystem(contexts));
            Add(new FlagDontSpawnChildSystem(contexts));
            Add(new RemoveAgedTilesetsSystem(contexts));
            Add(new CleanTilesetsOnGameOverSystem(contexts));
        }
    }
}
