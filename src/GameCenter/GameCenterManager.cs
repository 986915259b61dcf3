/*
 * Platform-independent front for achievements and leaderboards. Callers use the Request methods,
 * which first record progress in local storage and forward it to the platform implementation only
 * when a user is signed in. Subclasses supply the platform calls and call OnAuthenticationSucceed
 * after sign-in so both sync methods run. Storage keys join a fixed prefix with the logical id,
 * while the platform receives the id mapped through the config.
 */
using Zalvevex.Common;
using Zenject;

namespace Zalvevex.GameCenter
{
    public abstract class GameCenterManager : ISocialManager
    {
        protected const string ACHIEVEMENT_STORE_KEY = "tbs.ach." ;
        protected const string LEADERBOARD_STORE_KEY = "tbs.leaderboard." ;

        [Inject]
        protected readonly AchievementConfig _achievementConfig;

        [Inject]
        protected readonly LeaderboardConfig _leaderboardConfig;

        [Inject]
        private IStorageService _storage;

        public abstract void CompleteAchievement(string achievementId);

        public abstract void ReportScore(long score, string scoreId);
        
        public abstract void Authenticate();
        
        public abstract bool IsUserAuthenticated();

        public abstract void ShowAchievementsWindow();
        
        public abstract void ShowLeaderboardWindow();

        public abstract void ResetAchievements();

        public abstract void SyncAchievements();
        
        public abstract void SyncLeaderBoards();

        public virtual void Initialize()
        {
        }
        
        public void RequestCompleteAchievement(string achievementId)
        {
            // An empty mapped id means the achievement does not exist on this platform, and in
            // that case it is not stored locally either.
            var platformId = _achievementConfig.GetPlatformDependentId(achievementId);

            // Do not reports achievements that don't have id on this platform
            if(string.IsNullOrEmpty(platformId))
                return;
            
            _storage.SetBool(ACHIEVEMENT_STORE_KEY + achievementId, true);
            
            // Let back store know as we don't communicate with GameCenter if not Authenticated
            if(!IsUserAuthenticated())
                return;

            CompleteAchievement(platformId);
        }

        public void RequestResetAchievements()
        {
            // The platform reset runs first. Then the stored flag of each configured achievement
            // is cleared, keyed by its logical id.
            ResetAchievements();
            
            foreach (var achievementDef in _achievementConfig.achievements)
            {
                _storage.SetBool(ACHIEVEMENT_STORE_KEY + achievementDef.id, false);
            }
        }

        public void RequestReportScore(long score, string scoreId)
        {
            // The score is stored before the sign-in check, so it is kept even while signed out. A
            // score of 120 for "Best Scores" is saved now and can be sent later by
            // DefaultLeaderboardsSync.
            _storage.SetLong(LEADERBOARD_STORE_KEY + scoreId, score);
            
            if(!IsUserAuthenticated())
                return;
        
            var platformId = _leaderboardConfig.GetPlatformDependentId(scoreId);
            ReportScore(score, platformId);
        }

        public void DefaultAchievementSync()
        {
        }

        public void DefaultLeaderboardsSync()
        {
            // Re-sends the stored score of every configured leaderboard, so scores saved while
            // signed out still reach the platform.
            foreach (var lb in _leaderboardConfig.leaderboards)
            {
                ReportScore(_storage.GetLong(LEADERBOARD_STORE_KEY + lb.id), _leaderboardConfig.GetPlatformDependentId(lb.id));
            }
        }
        
        protected void OnAuthenticationSucceed()
        {
            SyncAchievements();
            SyncLeaderBoards();
        }
    }
}
