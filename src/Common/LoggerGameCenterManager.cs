/*
 * GameCenterManager that talks to no service: every override is empty. IsUserAuthenticated always
 * reports true, so callers that check sign-in first always go on to call the empty methods.
 */
using Zalvevex.GameCenter;

namespace Zalvevex.Common
{
    public class LoggerGameCenterManager : GameCenterManager
    {
        public override void CompleteAchievement(string achievementId)
        {
        }

        public override void Authenticate()
        {
        }

        /// <summary>
        /// Always returns true, so nothing that checks for sign-in blocks here.
        /// </summary>
        public override bool IsUserAuthenticated() => true;

        public override void ShowAchievementsWindow()
        {
        }

        public override void ShowLeaderboardWindow()
        {
        }

        public override void ReportScore(long score, string scoreId)
        {
        }

        public override void ResetAchievements()
        {
        }

        public override void SyncAchievements()
        {
        }

        public override void SyncLeaderBoards()
        {
        }
    }
}
