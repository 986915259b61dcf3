/*
 * Consumes RoundResult entities and moves the game on. A win sets StageCompleted, tells
 * RoundResultListeners and keeps the score for the next round; a loss either schedules GameOver
 * half a second later through a timed core entity, when a revive is available, or ends the round
 * at once and clears the kept score. The result entity is flagged for destruction after handling.
 */
using Entitas;
using Zalvevex.Round;
using Zalvevex.Revive;
using Zenject;

namespace Zalvevex.Round
{
    public class FinishRoundSystem : ReactiveSystem<MetaEntity>
    {
        Contexts _contexts;
        readonly IGroup<MetaEntity> _roundResultListeners;

        [Inject]
        readonly GameStateService _gameStateService;

        [Inject]
        readonly ReviveService _reviveService;

        public FinishRoundSystem(Contexts contexts) : base(contexts.meta)
        {
            _contexts = contexts;
            _roundResultListeners = _contexts.meta.GetGroup(MetaMatcher.RoundResultListener);
        }

        protected override ICollector<MetaEntity> GetTrigger(IContext<MetaEntity> context)
        {
            return context.CreateCollector(MetaMatcher.RoundResult);
        }

        protected override bool Filter(MetaEntity entity)
        {
            return entity.hasRoundResult;
        }

        protected override void Execute(System.Collections.Generic.List<MetaEntity> entities)
        {
            // The batch is read as one result entity, which is also the one flagged for
            // destruction below.
            var result = entities.SingleEntity().roundResult;

            var isWon = result.isWon;
            if (isWon) HandleWin();
            else HandleLose(_reviveService.IsReviveAvailable());

            entities.SingleEntity().flagDestroy = true;
        }

        void HandleWin()
        {
            _gameStateService.SetState(GameState.StageCompleted);
            NotifyRoundResultListeners(true);
            _contexts.meta.flagPreserveScore = true;
        }

        void HandleLose(bool isDelayed)
        {
            // The delayed branch leaves PreserveScore and the listeners alone; a
            // DelayedGameStateChange with a 0.5 second Timer carries the GameOver instead.
            if (isDelayed)
            {
                var coreEntity = _contexts.core.CreateEntity();
                coreEntity.AddDelayedGameStateChange(GameState.GameOver);
                coreEntity.AddTimer(0.5f);
            }
            else
            {
                _contexts.meta.flagPreserveScore = false;
                _gameStateService.SetState(GameState.GameOver);
                NotifyRoundResultListeners(false);
            }
        }

        void NotifyRoundResultListeners(bool isWon)
        {
            foreach (var e in _roundResultListeners)
            {
                e.roundResultListener.instance.RoundResultAdded(isWon);
            }
        }
    }
}
