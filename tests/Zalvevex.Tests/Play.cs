using System;
using System.IO;
using System.Reflection;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.SavedGame;
using Zalvevex.Common;
using Zalvevex.Common.GUI;
using Zalvevex.Host;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Zalvevex.Tests
{
    /// <summary>A game booted through the host on a fresh data folder, played as a player would.</summary>
    public static class Play
    {
        public static string NewDataFolder() =>
            Path.Combine(Path.GetTempPath(), "zalvevex-tests", Guid.NewGuid().ToString("N"));

        /// <summary>
        /// Starts the program afresh, as a new process would, on its own device and account: the
        /// game's statics and the loaded assets (the configs that remote values changed) start over,
        /// no one is signed in to Play Games yet, and a new install (a data folder not used yet) starts on a new account, with a blank cloud
        /// save and Play Games records in memory; with a cloud folder its saved games are those of
        /// that folder's account.
        /// </summary>
        public static GameHost Launch(string data = null, string cloud = null)
        {
            data = data ?? NewDataFolder();
            Contexts.sharedInstance = null;
            typeof(BootStrapper).GetField(nameof(BootStrapper.BootDone), BindingFlags.Static | BindingFlags.NonPublic)
                .SetValue(null, (Action)(() => { }));
            ModalWindow.Closed = new BetterEvent(10);
            typeof(GameHost).GetField("_assets", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
            NativeDialog.open.Clear();
            var user = PlayGamesPlatform.Instance.localUser;
            user.GetType().GetProperty("authenticated").SetValue(user, false);
            typeof(CloudSaveManager).GetField("_isDeviceSynced", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, false);
            PlayGamesPlatform.savedGamesFolder = null;
            if (!Directory.Exists(data)) NewAccount();
            return new GameHost(data, cloud);
        }

        public static GameHost Boot(string data = null, string cloud = null)
        {
            var game = Launch(data, cloud);
            game.Wait(2f);
            return game;
        }

        /// <summary>Boots a new install whose data folder holds these remote values (RemoteSettings.json).</summary>
        public static GameHost BootServing(string remoteValues)
        {
            var data = NewDataFolder();
            NewAccount();
            Directory.CreateDirectory(data);
            File.WriteAllText(Path.Combine(data, "RemoteSettings.json"), remoteValues);
            return Boot(data);
        }

        static void NewAccount()
        {
            PlayGamesPlatform.Instance.scores.Clear();
            PlayGamesPlatform.Instance.achievements.Clear();
            var saves = PlayGamesPlatform.Instance.SavedGame;
            saves.OpenWithAutomaticConflictResolution("tbs.cloudsave", DataSource.ReadCacheOrNetwork,
                ConflictResolutionStrategy.UseLongestPlaytime,
                (status, file) => saves.CommitUpdate(file, new SavedGameMetadataUpdate.Builder().Build(), new byte[0], (s, f) => { }));
        }

        public static Contexts Contexts => Contexts.sharedInstance;

        /// <summary>From the menu into a round, past the input block.</summary>
        public static GameHost Round(GameHost game)
        {
            game.Wait(1f);
            game.Click("Start");
            game.Wait(1f);
            return game;
        }
    }
}
