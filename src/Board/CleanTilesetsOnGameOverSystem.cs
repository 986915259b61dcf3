/*
 * When the game leaves the Gameplay state, sets flagDestroy on every tileset instance entity so
 * the board's tilesets are marked for removal; this system only sets the flag.
 */
using Entitas;

namespace Zalvevex.Board
{
    public class CleanTilesetsOnGameOverSystem : ExitGameStateSystem
    {
        readonly IGroup<TilesEntity> _tilesetGroup;

        public CleanTilesetsOnGameOverSystem(Contexts contexts) : base(contexts, GameState.Gameplay)
        {
            _tilesetGroup = contexts.tiles.GetGroup(TilesMatcher.TilesetInstance);
        }

        protected override void OnExit(GameState previous)
        {
            foreach (var tilesetEntity in _tilesetGroup)
            {
                tilesetEntity.flagDestroy = true;
            }
        }
    }
}
