/*
 * Moves every water tile up and down each frame using a sine wave of its x and z position and the
 * elapsed time, with per-tile amplitude and frequencies. The animation is skipped entirely unless
 * a quality level is set and it is at least medium. In that case tiles keep their last height.
 */
namespace Zalvevex.Board
{
    using Entitas;
    using Zalvevex.Quality;
    using UnityEngine;


    public class WaveAnimationSystem : IExecuteSystem
    {
        private IGroup<TilesEntity> _waterTiles;
        private Contexts _contexts;


        public WaveAnimationSystem(Contexts contexts)
        {
            _contexts = contexts;
            _waterTiles = _contexts.tiles.GetGroup(TilesMatcher.WaterTile);
        }

        private void AddWaveAnimation(TilesEntity entity)
        {
            var y = WaveUtil.CalculateHeight(entity.position.value.x, entity.position.value.z,
                entity.waterTile.amplitude, entity.waterTile.frequencyX,
                entity.waterTile.frequencyY, Time.time);

            // Only y changes, and it is recomputed from time rather than added to, so the height
            // stays within twice the amplitude.
            entity.ReplacePosition(new Vector3(entity.position.value.x, y, entity.position.value.z));
        }

        public void Execute()
        {
            if (!_contexts.meta.hasQualityLevel || _contexts.meta.qualityLevel.value < QualityLevel.MEDIUM)
                return;
            
            foreach (var entity in _waterTiles)
            {
                AddWaveAnimation(entity);
            }
        }
    }
}
