/*
 * Starts a rise-into-place animation for each tile entity that gains Tile and TileType without the
 * wave-appearance flag. For every such tile it creates a separate tween-context entity holding a
 * tweener from appearY to the tile's resting height, the tile as target and the up axis, for
 * another system to play. The duration is jittered per tile, and water tiles aim at the wave
 * height they will have when the tween ends.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;
using Zenject;

namespace Zalvevex.Board
{
    public class AddAppearAnimationSystem : ReactiveSystem<TilesEntity>
    {
        private readonly Contexts _contexts;
        [Inject] private readonly TileAnimationParams _tileAnimationParams;
        
        public AddAppearAnimationSystem(Contexts contexts) : base(contexts.tiles)
        {
            _contexts = contexts;
        }

        protected override ICollector<TilesEntity> GetTrigger(IContext<TilesEntity> context)
        {
            return context.CreateCollector(TilesMatcher.AllOf(TilesMatcher.Tile, TilesMatcher.TileType).NoneOf(TilesMatcher.WaveApperancePattern));
        }

        protected override bool Filter(TilesEntity entity)
        {
            return entity.isTile && entity.hasTileType && !entity.isWaveApperancePattern;
        }

        protected override void Execute(List<TilesEntity> entities)
        {
            foreach (var t in entities)
            {
                AddAnimation(t);
            }
        }

        private void AddAnimation(TilesEntity entity)
        {
            // Float Random.Range includes both ends, so appearDuration 0.5 with variation 0.1
            // gives any duration from 0.4 to 0.6.
            var duration = _tileAnimationParams.appearDuration +
                           Random.Range(-_tileAnimationParams.appearDurationVariation, 
                               _tileAnimationParams.appearDurationVariation);
            var height = GetStartingHeight(entity,duration);
            var tweenEntity = _contexts.tween.CreateEntity();
            tweenEntity.AddTweener(_tileAnimationParams.appearY, height, duration, _tileAnimationParams.appearEase);
            tweenEntity.AddTweenTarget(entity);
            tweenEntity.AddTweenPositionAxis(Vector3.up);
        }

        private float GetStartingHeight(TilesEntity entity, float tweenDuration)
        {
            var startAmplitude = entity.height.value;
            if (entity.hasWaterTile)
            {
                // Sampling the wave at Time.time plus the tween duration makes the tile land at
                // the surface height for the moment the tween finishes.
                startAmplitude =
                    WaveUtil.CalculateHeight(entity.position.value.x, entity.position.value.z,entity.waterTile.amplitude,entity.waterTile.frequencyX,entity.waterTile.frequencyY,Time.time + tweenDuration);
            }
            return startAmplitude;
        }
    }
}
