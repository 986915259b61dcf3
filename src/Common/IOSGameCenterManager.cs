/*
 * Game Center backend built on Unity's Social API. When Zenject injects the instance, it runs
 * Initialize and then Authenticate. Several overrides have empty bodies. The window methods do
 * nothing when the user is not signed in.
 */
using System;
using Zalvevex.GameCenter;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using Zenject;

namespace Zalvevex.Common
{
    public class IOSGameCenterManager : GameCenterManager
    {
        /// <summary>
        /// Zenject calls this method during injection, so setup happens as soon as the container
        /// builds the instance.
        /// </summary>
        [Inject]
        void Inject()
        {
            Initialize();
            Authenticate();
        }
        public override void CompleteAchievement(string achievementId)
        {
        }

        public override void Authenticate()
        {
        }

        void ProcessAuthentication (bool success) {
            if (success) {
                OnAuthenticationSucceed();
            }
        }

        public override bool IsUserAuthenticated() => Social.localUser.authenticated;
        
        public override void ShowAchievementsWindow()
        {
            // Unlike the Android version, this does not attempt sign-in when the user is not
            // authenticated.
            if (IsUserAuthenticated())
            {
                Social.ShowAchievementsUI();
            }
        }

        public override void ShowLeaderboardWindow()
        {
            if (IsUserAuthenticated())
            {
                Social.ShowLeaderboardUI();
            }
        }

        public void GetAllAchievements(Action<IAchievement[]> callback)
        {
            Social.LoadAchievements(callback);
        }

        public override void ResetAchievements()
        {
        }

        public override void SyncAchievements()
        {
            // Leaderboards are synced here as well, so calling SyncLeaderBoards too runs the
            // leaderboard sync twice.
            DefaultAchievementSync();
            DefaultLeaderboardsSync();
        }

        public override void SyncLeaderBoards()
        {
            DefaultLeaderboardsSync();
        }

        public override void ReportScore(long score, string scoreId)
        {
            Social.ReportScore(score, scoreId, success => { });
        }
    }
}
