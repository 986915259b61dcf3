/*
 * On entering PreGameplay, reads the stored top score, writes it to the unique BestScore component
 * and pushes it to every UI entity with a BestScoreListener. The listener group is created once in
 * the constructor, and because Entitas groups update as entities change, listeners registered
 * later are still reached.
 */
using System.Collections.Generic;
using Entitas;
using Zalvevex.Common;
using Zenject;

namespace Zalvevex
{
    public class NotifyBestScoreListenersSystem : ReactiveSystem<MetaEntity>
    {
        private readonly Contexts _contexts;

        [Inject]
        readonly IStorageService _storageService;

        IGroup<UiEntity> _bestScoreListeners;

        public NotifyBestScoreListenersSystem(Contexts contexts) : base(contexts.meta)
        {
            _contexts = contexts;
            _bestScoreListeners = _contexts.ui.GetGroup(UiMatcher.BestScoreListener);
        }

        protected override ICollector<MetaEntity> GetTrigger(IContext<MetaEntity> context)
        {
            return context.CreateCollector(MetaMatcher.GameState);
        }

        protected override bool Filter(MetaEntity entity)
        {
            return entity.hasGameState && entity.gameState.current == GameState.PreGameplay;
        }

        protected override void Execute(List<MetaEntity> entities)
        {
            int currentScore = _storageService.GetInt("tbs.meta.topScore");
            _contexts.meta.ReplaceBestScore(currentScore);

            NotifyListeners(currentScore);
        }

        private void NotifyListeners(int currentScore)
        {
            // Each listener gets the stored value even when it is unchanged from the last round.
            foreach (var e in _bestScoreListeners) e.bestScoreListener.listener.BestScoreChanged(currentScore);
        }
    }
}
