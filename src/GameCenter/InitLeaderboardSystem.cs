/*
 * Initialises the leaderboard config at startup. GameCenterManager later reads its id mapping and
 * leaderboard list when reporting and syncing scores.
 */
using Entitas;
using Zalvevex.Common;
using Zenject;

namespace Zalvevex.GameCenter
{
    public class InitLeaderboardSystem : IInitializeSystem
    {
        [Inject]
        private readonly LeaderboardConfig _leaderboardConfig;
        public InitLeaderboardSystem(Contexts contexts)
        {
        }
        public void Initialize()
        {
            _leaderboardConfig.Init();
        }
    }
}
