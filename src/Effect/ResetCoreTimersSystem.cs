using Entitas;

namespace Zalvevex.Effect
{
    /// <summary>
    /// On game over, removes the timers of running effects on core entities, so
    /// ImmortalityTimerEndedSystem ends the effect instead of carrying it into the next round.
    /// </summary>
    public class ResetCoreTimersSystem : EnterGameStateSystem
    {
        private readonly IGroup<CoreEntity> _effectTimers;

        public ResetCoreTimersSystem(Contexts contexts) : base(contexts, GameState.GameOver)
        {
            _effectTimers = contexts.core.GetGroup(CoreMatcher.AllOf(CoreMatcher.Timer, CoreMatcher.ImmortalityActive));
        }

        protected override void OnEnter(GameState previous)
        {
            foreach (var entity in _effectTimers.GetEntities())
            {
                entity.RemoveTimer();
            }
        }
    }
}
