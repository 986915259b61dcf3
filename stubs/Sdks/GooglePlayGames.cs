// Stand-in for the Google Play Games SDK: signs in a local player, keeps reported scores and achievements in memory, and saved games in memory or in the host's cloud folder.
using System;
using System.Collections.Generic;
using System.IO;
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

        /// <summary>Not in the SDK; for the host: the folder that stands for the account's cloud and holds its saved games, or null to keep them in memory.</summary>
        public static string savedGamesFolder;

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

        /// <summary>
        /// In this stub sign-in always succeeds one frame later, whether silent or not, while Play
        /// Games can fail or need the player to sign in.
        /// </summary>
        public void Authenticate(Action<bool, string> callback, bool silent) {
            NextFrame.Run(() => {
                _localUser.authenticated = true;
                if (callback != null) callback(true, string.Empty);
            });
        }

        /// <summary>
        /// The callback runs at once here, while the real platform answers after the network call.
        /// </summary>
        public void ReportScore(long score, string board, Action<bool> callback) {
            bool ok = _localUser.authenticated;
            if (ok) {
                long best;
                if (!scores.TryGetValue(board, out best) || score > best) scores[board] = score;
            }
            if (callback != null) callback(ok);
        }

        /// <summary>
        /// Progress is stored as given, even when lower than before, while Play Games never lowers
        /// an achievement's progress.
        /// </summary>
        public void ReportProgress(string achievementID, double progress, Action<bool> callback) {
            bool ok = _localUser.authenticated;
            if (ok) achievements[achievementID] = progress;
            if (callback != null) callback(ok);
        }

        /// <summary>
        /// Always an empty list in this stub, while the real platform loads the player's
        /// achievements.
        /// </summary>
        public void LoadAchievements(Action<IAchievement[]> callback) {
            if (callback != null) callback(new IAchievement[0]);
        }

        /// <summary>
        /// Both do nothing in this stub, while the real platform opens its achievements and
        /// leaderboard screens.
        /// </summary>
        public void ShowAchievementsUI() { }
        public void ShowLeaderboardUI() { }

        class LocalPlayer : ILocalUser {
            public bool authenticated { get; set; }
        }

        /// <summary>Saved games as byte arrays per file name, in memory or as files of the cloud folder; answers come at once.</summary>
        class SavedGameClient : ISavedGameClient {
            readonly Dictionary<string, byte[]> _files = new Dictionary<string, byte[]>();

            byte[] Read(string filename) {
                byte[] data;
                if (savedGamesFolder == null) return _files.TryGetValue(filename, out data) ? data : null;
                var path = Path.Combine(savedGamesFolder, filename);
                return File.Exists(path) ? File.ReadAllBytes(path) : null;
            }

            void Write(string filename, byte[] data) {
                if (savedGamesFolder == null) { _files[filename] = data; return; }
                Directory.CreateDirectory(savedGamesFolder);
                File.WriteAllBytes(Path.Combine(savedGamesFolder, filename), data);
            }

            public void OpenWithAutomaticConflictResolution(string filename, DataSource source, ConflictResolutionStrategy resolutionStrategy, Action<SavedGameRequestStatus, ISavedGameMetadata> callback) {
                if (Read(filename) == null) Write(filename, new byte[0]);
                callback(SavedGameRequestStatus.Success, new Metadata(filename));
            }

            public void ReadBinaryData(ISavedGameMetadata metadata, Action<SavedGameRequestStatus, byte[]> completedCallback) {
                completedCallback(SavedGameRequestStatus.Success, (byte[])(Read(metadata.Filename) ?? new byte[0]).Clone());
            }

            public void CommitUpdate(ISavedGameMetadata metadata, SavedGameMetadataUpdate updateForMetadata, byte[] updatedBinaryData, Action<SavedGameRequestStatus, ISavedGameMetadata> callback) {
                Write(metadata.Filename, (byte[])updatedBinaryData.Clone());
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
