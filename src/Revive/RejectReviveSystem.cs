/*
 * When the meta revive state becomes Rejected, ends the round as lost: the game state goes to
 * GameOver, a core entity schedules PreGameplay after a 0.1 second timer, round-result listeners
 * are told the round was lost and the preserve-score flag is cleared. Rejection comes from the
 * modal countdown running out or from an ad revive that could not be shown or failed.
 */
namespace Zalvevex.Revive
{
    using System.Collections.Generic;
    using Entitas;
    using Zenject;

    public class RejectReviveSystem : ReactiveSystem<MetaEntity>
    {
        [Inject]
        private readonly GameStateService _gameStateService;

        private readonly Contexts _contexts;
        private readonly IGroup<MetaEntity> _roundResultListeners;

        public RejectReviveSystem(Contexts contexts) : base(contexts.meta)
        {
            this._contexts = contexts;
            // Live group, kept current by the context as round-result listeners are added or
            // removed.
            this._roundResultListeners = this._contexts.meta.GetGroup(MetaMatcher.RoundResultListener);
        }

        protected override ICollector<MetaEntity> GetTrigger(IContext<MetaEntity> context)
        {
            return context.CreateCollector(MetaMatcher.ReviveState.Added());
        }

        protected override bool Filter(MetaEntity entity)
        {
            return entity.hasReviveState && entity.reviveState.current == ReviveState.Rejected;
        }

        protected override void Execute(List<MetaEntity> entities)
        {
            // Passing through GameOver lets GameOver reactions, such as round analytics, run
            // before the next round is prepared: PreGameplay follows once the timer is gone, some
            // frames on, so every system has seen GameOver.
            this._gameStateService.SetState(GameState.GameOver);
            var delayedChange = this._contexts.core.CreateEntity();
            delayedChange.AddDelayedGameStateChange(GameState.PreGameplay);
            delayedChange.AddTimer(0.1f);
            this.NotifyRoundResultListeners(false);
            this._contexts.meta.flagPreserveScore = false;
        }

        private void NotifyRoundResultListeners(bool isWon)
        {
            foreach (var listener in this._roundResultListeners)
            {
                listener.roundResultListener.instance.RoundResultAdded(isWon);
            }
        }
    }
}
