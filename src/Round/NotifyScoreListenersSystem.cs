/*
 * Pushes the round's current score to every UI entity in the CurrentScoreListener group whenever a
 * meta entity's distance or kill score is set. The value sent comes from RoundService.CurrentScore
 * rather than from the collected entities, so each listener gets one call per execution even if
 * both scores changed in the same frame.
 */
using System.Collections.Generic;
using Entitas;
using Zenject;

namespace Zalvevex.Round
{
    class NotifyScoreListenersSystem : ReactiveSystem<MetaEntity>
    {
        [Inject]
        private readonly RoundService _roundService;

        private readonly Contexts _contexts;
        private readonly IGroup<UiEntity> _currentScoreListeners;

        public NotifyScoreListenersSystem(Contexts contexts) : base(contexts.meta)
        {
            _contexts = contexts;
            _currentScoreListeners = _contexts.ui.GetGroup(UiMatcher.CurrentScoreListener);
        }

        protected override ICollector<MetaEntity> GetTrigger(IContext<MetaEntity> context)
        {
            return context
                .CreateCollector(
                    MetaMatcher
                        .AnyOf(MetaMatcher.CurrentDistanceScore, MetaMatcher.CurrentKillScore));
        }

        protected override bool Filter(MetaEntity entity)
        {
            // Drops entities that lost both score components before the system ran.
            return entity.hasCurrentDistanceScore || entity.hasCurrentKillScore;
        }

        protected override void Execute(List<MetaEntity> entities)
        {
            foreach (var e in _currentScoreListeners)
            {
                e.currentScoreListener.listener.CurrentScoreChanged(_roundService.CurrentScore);
            }
        }
    }
}
