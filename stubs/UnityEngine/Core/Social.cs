// Stand-in for Unity's Social API (UnityEngine.SocialPlatforms): a local user who is not signed in; reports answer false.
using System;

namespace UnityEngine.SocialPlatforms
{
    public interface IUserProfile { }

    /// <summary>
    /// Unlike Unity's ILocalUser, this one has no Authenticate method, so the local user can never
    /// sign in and authenticated stays false.
    /// </summary>
    public interface ILocalUser : IUserProfile
    {
        bool authenticated { get; }
    }

    public interface IAchievement { }

    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }
        void ReportProgress(string achievementID, double progress, Action<bool> callback);
        void ReportScore(long score, string board, Action<bool> callback);
        void LoadAchievements(Action<IAchievement[]> callback);
        void ShowAchievementsUI();
        void ShowLeaderboardUI();
    }

    internal sealed class LocalUser : ILocalUser
    {
        public bool authenticated => false;
    }

    internal sealed class LocalPlatform : ISocialPlatform
    {
        public ILocalUser localUser { get; } = new LocalUser();
        public void ReportProgress(string achievementID, double progress, Action<bool> callback) => callback?.Invoke(false);
        public void ReportScore(long score, string board, Action<bool> callback) => callback?.Invoke(false);
        public void LoadAchievements(Action<IAchievement[]> callback) => callback?.Invoke(new IAchievement[0]);
        public void ShowAchievementsUI() { }
        public void ShowLeaderboardUI() { }
    }
}

namespace UnityEngine.Assertions
{
    // The game imports this namespace but calls nothing in it.
    internal static class AssertionsNamespace { }
}

namespace UnityEngine
{
    using UnityEngine.SocialPlatforms;

    public static class Social
    {
        static ISocialPlatform s_Active = new LocalPlatform();
        public static ISocialPlatform Active { get => s_Active; set => s_Active = value; }
        public static ILocalUser localUser => s_Active.localUser;
        public static void ReportProgress(string achievementID, double progress, Action<bool> callback) => s_Active.ReportProgress(achievementID, progress, callback);
        public static void ReportScore(long score, string board, Action<bool> callback) => s_Active.ReportScore(score, board, callback);
        public static void LoadAchievements(Action<IAchievement[]> callback) => s_Active.LoadAchievements(callback);
        public static void ShowAchievementsUI() => s_Active.ShowAchievementsUI();
        public static void ShowLeaderboardUI() => s_Active.ShowLeaderboardUI();
    }
}
