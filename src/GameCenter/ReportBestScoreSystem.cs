/*
 * On entering GameOver, reports the round score to the "Best Scores" leaderboard when it at least
 * matches the top score in storage.
 */
using Entitas;
using Zalvevex.Common;
using Zalvevex.Round;
using Zenject;

namespace Zalvevex.GameCenter
{
    public class ReportBestScoreSystem : EnterGameStateSystem
    {
        [Inject]
        private readonly GameCenterManager _gameCenterManager;

        [Inject]
        private readonly IStorageService _storageService;

        [Inject]
        private readonly RoundService _roundService;

        public ReportBestScoreSystem(Contexts contexts)
            : base(contexts, GameState.GameOver)
        {
        }

        protected override void OnEnter(GameState previous)
        {
            // Rounds without a distance score report nothing.
            if (!_contexts.meta.roundEntity.hasCurrentDistanceScore)
                return;

            int currentTopScore = _storageService.GetInt("tbs.meta.topScore");
            int currentRoundScore = _roundService.CurrentScore;
                
            // Ties count: with a stored top of 500, a round score of 500 is reported and 499 is
            // not.
            if(currentRoundScore >= currentTopScore)
                _gameCenterManager.RequestReportScore(currentRoundScore, "Best Scores");
        }
    }
}
