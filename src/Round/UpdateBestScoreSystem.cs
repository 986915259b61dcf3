/*
 * Records a new best score when the game enters the PreGameplay state. If the round entity has a
 * distance score, RoundService.CurrentScore is compared with the value stored under the top-score
 * key. It is written only when strictly higher, so a tie leaves storage as it is.
 */
using Zalvevex.Common;
using Zenject;

namespace Zalvevex.Round
{
    public class UpdateBestScoreSystem : EnterGameStateSystem
    {
        [Inject]
        private readonly IStorageService _storageService;

        [Inject]
        private readonly RoundService _roundService;

        public UpdateBestScoreSystem(Contexts contexts) : base(contexts, GameState.PreGameplay)
        {
            _contexts = contexts;
        }

        protected override void OnEnter(GameState previous)
        {
            if (!_contexts.meta.roundEntity.hasCurrentDistanceScore)
                return;

            var topScore = _storageService.GetInt("tbs.meta.topScore");
            var currentRoundScore = _roundService.CurrentScore;

            if (currentRoundScore > topScore)
                _storageService.SetInt("tbs.meta.topScore", currentRoundScore);
        }
    }
}
