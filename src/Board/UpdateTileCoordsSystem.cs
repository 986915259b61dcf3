/*
 * Each frame, recomputes the integer tile coordinates of every core entity that has both a
 * position and tile coordinates, using its world x and z. Coordinates are replaced only when they
 * change, so systems watching TileCoords get no event for entities that stay on their tile.
 */
namespace Zalvevex.Board
{
    using Entitas;
    using UnityEngine;
    using Zenject;

    public class UpdateTileCoordsSystem : IExecuteSystem
    {
        [Inject]
        private readonly BoardConfig _boardConfig;

        private readonly IGroup<CoreEntity> _group;

        public UpdateTileCoordsSystem(Contexts contexts)
        {
            _group = contexts.core.GetGroup(CoreMatcher.AllOf(
                CoreMatcher.TileCoords,
                CoreMatcher.Position));
        }

        public void Execute()
        {
            foreach (var entity in _group)
                UpdateCoords(entity);
        }

        private void UpdateCoords(CoreEntity entity)
        {
            var pos = entity.position.value;
            
            var x = Normalize(pos.x);
            var y = Normalize(pos.z);

            if (entity.tileCoords.x != x || entity.tileCoords.y != y)
                entity.ReplaceTileCoords(x, y);
        }

        private int Normalize(float value)
        {
            // Rounds to the nearest tile. With tileSize 2, x 3.2 gives 1.6 and tile 2. Unity
            // rounds exact halves to the even number, so 3.0 gives 1.5 and tile 2, while 1.0 gives
            // 0.5 and tile 0.
            return Mathf.RoundToInt(value / _boardConfig.tileSize);
        }
    }
}
