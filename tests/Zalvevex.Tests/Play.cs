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
        /// game's statics start over, no one is signed in to Play Games yet, and a new install (a
        /// data folder not used yet) starts on a new account, with a blank cloud save and Play
        /// Games records, unless told otherwise.
        /// </summary>
        public static GameHost Launch(string data = null, bool newAccount = true)
        {
            data = data ?? NewDataFolder();
            Contexts.sharedInstance = null;
            typeof(BootStrapper).GetField(nameof(BootStrapper.BootDone), BindingFlags.Static | BindingFlags.NonPublic)
                .SetValue(null, (Action)(() => { }));
            ModalWindow.Closed = new BetterEvent(10);
            NativeDialog.open.Clear();
            var user = PlayGamesPlatform.Instance.localUser;
            user.GetType().GetProperty("authenticated").SetValue(user, false);
            typeof(CloudSaveManager).GetField("_isDeviceSynced", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, false);
            if (newAccount && !Directory.Exists(data)) NewAccount();
            return new GameHost(data);
        }

        public static GameHost Boot(string data = null, bool newAccount = true)
        {
            var game = Launch(data, newAccount);
            game.Wait(2f);
            return game;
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
