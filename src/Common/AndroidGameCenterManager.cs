/*
 * Google Play Games backend for GameCenterManager. Initialize sets up and activates
 * PlayGamesPlatform once, which makes Unity's Social API route to Play Games, so every later
 * Social call depends on it running first. Authenticate starts sign-in. ProcessAuthentication then
 * calls the base OnAuthenticationSucceed and raises the static OnAuthenticated event, or
 * OnAuthFailed on failure. Achievement ids for resets come from the injected achievement config.
 */
using System;
using Zalvevex.GameCenter;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace Zalvevex.Common
{
    public class AndroidGameCenterManager : GameCenterManager
    {
        private bool initialized;
        /// <summary>
        /// Both events start with an empty handler, so Invoke can be called without a null check
        /// even when nobody has subscribed.
        /// </summary>
        public static event Action OnAuthenticated = () => {};
        public static event Action OnAuthFailed = () => {};
        /// <summary>
        /// A progress value of 100 marks the achievement as fully unlocked, and the result callback
        /// is ignored.
        /// </summary>
        public override void CompleteAchievement(string achievementId) =>
            Social.ReportProgress(achievementId, 100d, (success) => { });

        public override void Authenticate()
        {
            PlayGamesPlatform.Instance.Authenticate(ProcessAuthentication, false);
        }

        private void ProcessAuthentication(bool success, string info)
        {
            if (success)
            {
                OnAuthenticationSucceed();
                OnAuthenticated.Invoke();
            }
            else
            {
                OnAuthFailed.Invoke();
            }
        }

        public override bool IsUserAuthenticated() => Social.localUser.authenticated;

        public override void ShowAchievementsWindow()
        {
            // When signed out, this call only starts authentication and does not open the UI
            // afterwards, so the caller has to invoke it again.
            if (!IsUserAuthenticated())
                Authenticate();
            else
                Social.ShowAchievementsUI();
        }

        public override void ShowLeaderboardWindow()
        {
            if (!IsUserAuthenticated())
                Authenticate();
            else
                Social.ShowLeaderboardUI();
        }
        
        private void ProcessLoadedAchievements(IAchievement[] achievements)
        {
            Social.ShowAchievementsUI();
        }

        public override void ReportScore(long score, string scoreId)
        {
            Social.ReportScore(score, scoreId, (success) => {});
        }

        public void GetAllAchievements(Action<IAchievement[]> callback)
        {
            Social.LoadAchievements(callback);
        }

        public override void ResetAchievements()
        {
            // Each configured achievement has its progress reported as 0 under its platform id. An
            // id missing from the map reaches Social.ReportProgress as null.
            foreach (var achDef in _achievementConfig.achievements)
            {
                string achievementId = _achievementConfig.GetPlatformDependentId(achDef.id);
                Social.ReportProgress(achievementId, 0d, (success) => { });
            }
        }
        
        public override void Initialize()
        {
            // This guard makes Initialize idempotent per instance, so PlayGamesPlatform is
            // configured and activated only once.
            if (initialized)
                return;
            
            // Plugin debug logging is on only in development builds.
            PlayGamesPlatform.DebugLogEnabled = Debug.isDebugBuild;

            var config = new PlayGamesClientConfiguration.Builder()
                .EnableSavedGames()
                .Build();

            PlayGamesPlatform.InitializeInstance(config);
            // Activate sets Play Games as Social.Active; the Social.* calls in this class depend
            // on it.
            PlayGamesPlatform.Activate();

            initialized = true;
        }

        public override void SyncAchievements()
        {
            DefaultAchievementSync();
        }

        public override void SyncLeaderBoards()
        {
            DefaultLeaderboardsSync();
        }
    }
}
