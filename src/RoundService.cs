/*
 * Computes the round's total score from kill and distance scores and resets per-round state at
 * round start.
 */
using Zenject;

namespace Zalvevex
{
    public class RoundService
    {
        [Inject]
        private readonly Contexts _contexts;

        [Inject]
        private readonly RoundService _roundService;

        public int CurrentScore
        {
            get
            {
                return _contexts.meta.roundEntity.currentKillScore.value +
                       _contexts.meta.roundEntity.currentDistanceScore.value;
            }
        }

        public void ResetRound()
        {
            _contexts.meta.ReplaceRound(_contexts.meta.round.number + 1);

            // With PreserveScore set, the whole score moves into the kill score and the distance
            // score restarts at 0, since distance score is recomputed from distance, which
            // restarts too: kill 30 and distance 40 become kill 70 and distance 0.
            if (!this._contexts.meta.flagPreserveScore) {
                _contexts.meta.roundEntity.ReplaceCurrentKillScore(0);
                _contexts.meta.roundEntity.ReplaceCurrentDistanceScore(0);
            } else {
                _contexts.meta.roundEntity.ReplaceCurrentKillScore(_roundService.CurrentScore);
                _contexts.meta.roundEntity.ReplaceCurrentDistanceScore(0);
            }

            _contexts.meta.roundEntity.ReplaceDistance(0f, 0f);
            _contexts.meta.roundEntity.ReplaceTime(0f);
        }
    }
}
