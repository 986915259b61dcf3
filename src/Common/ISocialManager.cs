/*
 * Declares social platform calls: authentication, reporting achievements and scores by id, opening
 * their windows, and resetting or syncing achievements and leaderboards.
 */
namespace Zalvevex.Common
{
    public interface ISocialManager
    {
        void CompleteAchievement(string achievementId);
        void ReportScore(long score, string scoreId);
        void Authenticate();
        bool IsUserAuthenticated();
        void ShowAchievementsWindow();
        void ShowLeaderboardWindow();
        void ResetAchievements();
        void SyncAchievements();
        void SyncLeaderBoards();
    }
}
