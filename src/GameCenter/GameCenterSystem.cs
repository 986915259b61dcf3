/*
 * Startup and reporting systems for the social platform. The manager is initialised and starts
 * sign-in, the achievement and leaderboard configs are prepared, and then best-score and
 * player-level reporting run.
 */
using Entitas;
using Zalvevex.Common;
using Zalvevex.Round;
using Zenject;

namespace Zalvevex.GameCenter
{
    public class GameCenterSystem : InjectableFeature
    {
        public GameCenterSystem(Contexts contexts)
        {
            Add(new InitGameCenterSystem(contexts));
            Add(new InitAchiementsSystem(contexts));
            Add(new InitLeaderboardSystem(contexts));
            Add(new ReportBestScoreSystem(contexts));
            Add(new ReportPlayerLevelSystem(contexts));
        }
    }
}
