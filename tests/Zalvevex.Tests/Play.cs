using System;
using System.IO;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.SavedGame;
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
        /// Boots a game as a fresh start of the program on its own device and account: the shared
        /// contexts start empty and the account's cloud save is blank, unless the same data folder
        /// is booted again.
        /// </summary>
        public static GameHost Boot(string data = null)
        {
            Contexts.sharedInstance = null;
            if (data == null) WipeCloudSave();
            var game = new GameHost(data ?? NewDataFolder());
            game.Wait(2f);
            return game;
        }

        static void WipeCloudSave()
        {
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
