/*
 * Reports kill score gains to every KillScoreChangeListener and then flags the change entities for
 * destruction. Only the last change in a batch is sent to listeners, so when several are collected
 * together the earlier ones are destroyed without being reported, although AddScoreForKillSystem
 * already counted them in the kill score.
 */
using System.Collections.Generic;
using Entitas;
using Zalvevex.Revive;

namespace Zalvevex.Round
{
    class NotifyKillScoreChangeListenersSystem : ReactiveSystem<MetaEntity>
    {
        readonly Contexts _contexts;
        readonly IGroup<MetaEntity> _scoreListeners;

        public NotifyKillScoreChangeListenersSystem(Contexts contexts) : base(contexts.meta)
        {
            _contexts = contexts;
            _scoreListeners = _contexts.meta.GetGroup(MetaMatcher.KillScoreChangeListener);
        }

        protected override ICollector<MetaEntity> GetTrigger(IContext<MetaEntity> context)
        {
            return context.CreateCollector(MetaMatcher.KillScoreChange);
        }

        protected override bool Filter(MetaEntity entity)
        {
            // Entities already flagged are skipped, so a change is not reported twice.
            return entity.hasKillScoreChange && !entity.flagDestroy;
        }

        protected override void Execute(List<MetaEntity> entities)
        {
            // The last collected entity is taken as the newest change.
            var killScoreChange = entities[entities.Count - 1];
            NotifyListeners(killScoreChange);
            ClearRequests(entities);
        }

        static void ClearRequests(List<MetaEntity> entities)
        {
            foreach (var e in entities) e.flagDestroy = true;
        }

        private void NotifyListeners(MetaEntity scoreChange)
        {
            foreach (var e in _scoreListeners)
                e.killScoreChangeListener.listener.ScoreChanged(scoreChange.killScoreChange.value, scoreChange.killScoreChange.frenzyLevel);
        }
    }
}
