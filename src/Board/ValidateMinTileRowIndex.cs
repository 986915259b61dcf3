/*
 * Flags newly collected tiles for destruction when their world x or z position lies below the
 * configured minimum row index. The comparison uses raw world coordinates, without dividing by
 * tile size. Example: with minTileRowIndex 0, a tile at x -1 and z 4 is flagged, while a tile at 0
 * and 0 is kept.
 */
namespace Zalvevex.Board
{
    using System.Collections.Generic;
    using Entitas;
    using UnityEngine;
    using Zenject;

    public class ValidateMinTileRowIndex : ReactiveSystem<TilesEntity>
    {
        [Inject]
        private readonly BoardConfig _boardConfig;

        private Contexts _contexts;

        private Vector3 _position;
        private int _minRowIndex;

        public ValidateMinTileRowIndex(Contexts contexts) : base(contexts.tiles)
        {
            _contexts = contexts;
        }

        protected override ICollector<TilesEntity> GetTrigger(IContext<TilesEntity> context)
        {
            return context.CreateCollector(TilesMatcher.AllOf(
                TilesMatcher.Tile));
        }

        protected override bool Filter(TilesEntity entity)
        {
            return entity.isTile && entity.hasPosition;
        }

        protected override void Execute(List<TilesEntity> entities)
        {
            // The config value is read once per batch and shared by every entity checked below.
            _minRowIndex = _boardConfig.minTileRowIndex;

            foreach (var entity in entities)
            {
                _position = entity.position.value;
                if (_position.x < _minRowIndex || _position.z < _minRowIndex)
                {
                    // Only the flag is set here; this system does not remove the entity.
                    entity.flagDestroy = true;
                }
            }
        }
    }
}
