using System;
using System.IO;
using Zalvevex.Host;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Zalvevex.Tests
{
    /// <summary>A game booted through the host on a fresh data folder, played as a player would.</summary>
    public static class Play
    {
        public static string NewDataFolder() =>
            Path.Combine(Path.GetTempPath(), "zalvevex-tests", Guid.NewGuid().ToString("N"));

        public static GameHost Boot(string data = null)
        {
            var game = new GameHost(data ?? NewDataFolder());
            game.Wait(2f);
            return game;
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
