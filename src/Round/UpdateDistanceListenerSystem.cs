/*
 * Whenever the round's Distance is added or replaced, passes every DistanceListener the current
 * distance and the distance the level needs. The target is the level config's required distance
 * plus the tiles context's ending-line modifier when that component exists.
 */
using System.Collections.Generic;
using Entitas;

namespace Zalvevex.Round
{
    public class UpdateDistanceListenerSystem : ReactiveSystem<MetaEntity>
    {
        Contexts _contexts;

        readonly IGroup<MetaEntity> _listeners;

        public UpdateDistanceListenerSystem(Contexts contexts) : base(contexts.meta)
        {
            _contexts = contexts;

            _listeners = _contexts.meta.GetGroup(MetaMatcher.DistanceListener);
        }

        protected override ICollector<MetaEntity> GetTrigger(IContext<MetaEntity> context)
        {
            return context.CreateCollector(MetaMatcher.Distance);
        }

        protected override bool Filter(MetaEntity entity)
        {
            return entity.hasDistance;
        }

        protected override void Execute(List<MetaEntity> entities)
        {
            var distance = entities.SingleEntity().distance.value;

            int modificatorDistance = 0;
            if (_contexts.tiles.hasEndingLineDistanceModificator)
                modificatorDistance +=
                    _contexts.tiles.endingLineDistanceModificator.value;

            // For example, a required distance of 100 with a modifier of 5 gives listeners a
            // target of 105; without the modifier it stays 100.
            float levelDistance =
                _contexts.meta.levelEntity.currentLevelConfig.forCurrentLevel.RequiredDistance + modificatorDistance;

            foreach (var e in _listeners)
            {
                e.distanceListener.instance.DistanceChanged(distance, levelDistance);
            }
        }
    }
}
