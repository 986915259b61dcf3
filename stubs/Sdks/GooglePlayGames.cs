// Stand-in for the Google Play Games SDK: signs in a local player, keeps reported scores, achievements and saved games in memory.
using System;
using System.Collections.Generic;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.SavedGame;
using SdkStandIns;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames {

    /// <summary>
    /// The social platform that Activate() puts behind UnityEngine.Social. Authenticate signs in a
    /// local player (answered in the next frame); scores and achievement progress are kept here.
    /// </summary>
    public class PlayGamesPlatform : ISocialPlatform {
        static PlayGamesPlatform _instance;

        public static bool DebugLogEnabled { get; set; }

        public static PlayGamesPlatform Instance { get { return _instance ?? (_instance = new PlayGamesPlatform()); } }

        public static void InitializeInstance(PlayGamesClientConfiguration config) { }

        public static PlayGamesPlatform Activate() {
            Social.Active = Instance;
            return Instance;
        }

        readonly LocalPlayer _localUser = new LocalPlayer();
        readonly SavedGameClient _savedGame = new SavedGameClient();

        /// <summary>Record: best score per leaderboard, progress per achievement (100 = unlocked).</summary>
        public readonly Dictionary<string, long> scores = new Dictionary<string, long>();
        public readonly Dictionary<string, double> achievements = new Dictionary<string, double>();

        public ILocalUser localUser { get { return _localUser; } }
        public ISavedGameClient SavedGame { get { return _savedGame; } }

        public void Authenticate(Action<bool, string> callback, bool silent) {
            NextFrame.Run(() => {
                _localUser.authenticated = true;
                if (callback != null) callback(true, string.Empty);
            });
        }

        public void ReportScore(long score, string board, Action<bool> callback) {
            bool ok = _localUser.authenticated;
            if (ok) {
                long best;
                if (!scores.TryGetValue(board, out best) || score > best) scores[board] = score;
            }
            if (callback != null) callback(ok);
        }

        public void ReportProgress(string achievementID, double progress, Action<bool> callback) {
            bool ok = _localUser.authenticated;
            if (ok) achievements[achievementID] = progress;
            if (callback != null) callback(ok);
        }

        public void LoadAchievements(Action<IAchievement[]> callback) {
            if (callback != null) callback(new IAchievement[0]);
        }

        public void ShowAchievementsUI() { }
        public void ShowLeaderboardUI() { }

        class LocalPlayer : ILocalUser {
            public bool authenticated { get; set; }
        }

        /// <summary>Saved games as byte arrays per file name; answers come at once.</summary>
        class SavedGameClient : ISavedGameClient {
            readonly Dictionary<string, byte[]> _files = new Dictionary<string, byte[]>();

            public void OpenWithAutomaticConflictResolution(string filename, DataSource source, ConflictResolutionStrategy resolutionStrategy, Action<SavedGameRequestStatus, ISavedGameMetadata> callback) {
                if (!_files.ContainsKey(filename)) _files[filename] = new byte[0];
                callback(SavedGameRequestStatus.Success, new Metadata(filename));
            }

            public void ReadBinaryData(ISavedGameMetadata metadata, Action<SavedGameRequestStatus, byte[]> completedCallback) {
                byte[] data;
                if (!_files.TryGetValue(metadata.Filename, out data)) data = new byte[0];
                completedCallback(SavedGameRequestStatus.Success, (byte[])data.Clone());
            }

            public void CommitUpdate(ISavedGameMetadata metadata, SavedGameMetadataUpdate updateForMetadata, byte[] updatedBinaryData, Action<SavedGameRequestStatus, ISavedGameMetadata> callback) {
                _files[metadata.Filename] = (byte[])updatedBinaryData.Clone();
                callback(SavedGameRequestStatus.Success, metadata);
            }
        }

        class Metadata : ISavedGameMetadata {
            public Metadata(string filename) { Filename = filename; }
            public string Filename { get; private set; }
        }
    }
}

namespace GooglePlayGames.BasicApi {

    public class PlayGamesClientConfiguration {
        public class Builder {
            public Builder EnableSavedGames() { return this; }
            public PlayGamesClientConfiguration Build() { return new PlayGamesClientConfiguration(); }
        }
    }
}

namespace GooglePlayGames.BasicApi.SavedGame {

    public enum DataSource { ReadCacheOrNetwork }
    public enum ConflictResolutionStrategy { UseLongestPlaytime }
    public enum SavedGameRequestStatus { Success }

    public interface ISavedGameMetadata {
        string Filename { get; }
    }

    public class SavedGameMetadataUpdate {
        public class Builder {
            public SavedGameMetadataUpdate Build() { return new SavedGameMetadataUpdate(); }
        }
    }

    public interface ISavedGameClient {
        void OpenWithAutomaticConflictResolution(string filename, DataSource source, ConflictResolutionStrategy resolutionStrategy, Action<SavedGameRequestStatus, ISavedGameMetadata> callback);
        void ReadBinaryData(ISavedGameMetadata metadata, Action<SavedGameRequestStatus, byte[]> completedCallback);
        void CommitUpdate(ISavedGameMetadata metadata, SavedGameMetadataUpdate updateForMetadata, byte[] updatedBinaryData, Action<SavedGameRequestStatus, ISavedGameMetadata> callback);
    }
}
