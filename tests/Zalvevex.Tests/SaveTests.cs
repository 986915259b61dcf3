/*
 * Checks when a finished round reaches encrypted storage and how it is read back. Playing to game
 * over writes nothing yet; an application pause or the return to the menu saves it, and quitting
 * keeps it for a later boot on the same data folder. A second install sharing a cloud folder takes
 * over the first install's data. Each test drives the game through Play with frames, clicks and
 * waits, then checks a new EncryptedFileStorage or the booted meta state.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using Zalvevex.Common;

namespace Zalvevex.Tests
{
    public class SaveTests
    {
        /// <summary>
        /// First throws if no meta entity has a user id, so this only works after Play.Boot.
        /// </summary>
        static string UserId => Play.Contexts.meta.GetEntities().First(e => e.hasUserId).userId.value;

        [Fact]
        public void PausingMidRoundSavesWhatTheRoundHasNotSavedYet()
        {
            var game = Play.Boot();
            MetaTests.RoundToGameOver(game);
            // The score is distance plus kills, read before pausing so the stored top score can be
            // compared with it.
            var score = Play.Contexts.meta.roundEntity.currentDistanceScore.value + Play.Contexts.meta.roundEntity.currentKillScore.value;
            // The game over writes the stats, but saves only once back in the menu.
            Assert.False(new EncryptedFileStorage().HasKey("tbs.gamesPlayed"));

            // A single pause frame must save both the games-played count and the top score.
            game.Frame(new FrameInput { applicationPause = true });

            var saved = new EncryptedFileStorage();
            Assert.Equal(1, saved.GetInt("tbs.gamesPlayed"));
            Assert.Equal(score, saved.GetInt("tbs.meta.topScore"));
        }

        [Fact]
        public void BackInTheMenuTheRoundIsSaved()
        {
            var game = Play.Boot();
            MetaTests.RoundToGameOver(game);
            Assert.False(new EncryptedFileStorage().HasKey("tbs.gamesPlayed"));

            // Restarting passes through the menu, where the pending round is saved.
            game.Click("Restart");
            game.Wait(0.5f);

            Assert.Equal(1, new EncryptedFileStorage().GetInt("tbs.gamesPlayed"));
        }

        [Fact]
        public void QuittingSavesAndTheNextLaunchGoesOnFromThere()
        {
            var game = Play.Boot();
            // The same folder is handed to the second boot so it loads what this launch saved.
            var data = Application.persistentDataPath;
            var user = UserId;
            Assert.True(Play.Contexts.meta.isFirstSession);
            MetaTests.RoundToGameOver(game);
            var score = Play.Contexts.meta.roundEntity.currentDistanceScore.value + Play.Contexts.meta.roundEntity.currentKillScore.value;
            game.Quit();

            var next = Play.Boot(data);

            Assert.Equal(user, UserId);
            // The saved session marks the next launch as not the first.
            Assert.False(Play.Contexts.meta.isFirstSession);
            // "1.0.0" packs to 10000; there are no migrations to run in between.
            Assert.Equal(10000, new EncryptedFileStorage().GetInt("tbs.localSaveVersion"));
            // The menu shows the best score loaded from disk, equal to this round's total.
            Assert.Contains("BestScore=" + score, next.Screen());
        }

        [Fact]
        public void ACloudCopyFromAnotherDeviceReplacesTheDataAndRestartsTheGame()
        {
            // Both installs use this folder as their cloud, while each gets its own local data
            // folder.
            var cloud = Play.NewDataFolder();
            var first = Play.Boot(cloud: cloud);
            var user = UserId;
            first.Quit();

            // Another install on the same account, sharing its cloud: its first sync takes the cloud copy.
            var game = Play.Boot(Play.NewDataFolder(), cloud);
            // The wait gives the first sync time to replace the data and restart the game.
            game.Wait(1f);

            Assert.Equal(user, UserId);
            Assert.Equal(2, Play.Contexts.meta.sessionsCount.value);
            // After the restart the game is back in the menu, not in a round.
            Assert.Equal(GameState.PreGameplay, Play.Contexts.meta.gameState.current);
            Assert.Contains("[Menu]", game.Screen());
        }
    }
}
