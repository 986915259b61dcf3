/*
 * Drives the meta features through the host: skins unlocked by a best score, leaderboard and
 * achievement reports, stats and a day streak kept across launches, the quality level and the skin
 * details window. RoundToGameOver is the shared way to finish a scored round. It goes in a fixed
 * order: die, revive for an ad, die again, then dismiss the rate-us pop-up. Die steers right and
 * frames until the round leaves Gameplay, using ReviveTests.WaitFor to wait for each death.
 */
using System.Linq;
using GooglePlayGames;
using UnityEngine;
using Xunit;
using Zalvevex.Host;
using Zalvevex.Quality;

namespace Zalvevex.Tests
{
    public class MetaTests
    {
        /// <summary>Steers right until the player dies and the round leaves Gameplay.</summary>
        internal static void Die(GameHost game)
        {
            var contexts = Play.Contexts;
            // There are at most 30 right taps. Each waits up to 0.3 s for a kill, and the loop
            // stops as soon as the player is killed.
            for (var i = 0; i < 30 && !contexts.core.playerEntity.hasKilled; i++)
            {
                game.Tap(left: false);
                ReviveTests.WaitFor(game, () => contexts.core.playerEntity.hasKilled, 0.3f);
            }
            // Up to 400 frames are run for the death to turn into the revive modal or the game
            // over.
            for (var i = 0; i < 400 && contexts.meta.gameState.current == GameState.Gameplay; i++) game.Frame();
        }

        /// <summary>A round to its game over: die, revive for an ad, die again (one revive a round).</summary>
        /// <returns>The round's distance at the game over; a hop that the death cut short may land after it.</returns>
        internal static float RoundToGameOver(GameHost game)
        {
            Play.Round(game);
            Die(game);
            // This gives the revive modal time to come up before its button is clicked.
            game.Wait(1.5f);
            game.Click("ReviveAd");
            game.Wait(5f); // the ad, then the revive
            game.Click("ReviveContinue");
            game.Wait(1f);
            Die(game);
            // The distance is read right after the second death, before the waits that bring up
            // the game-over window.
            var distance = Play.Contexts.meta.roundEntity.distance.value;
            game.Wait(1f);
            // Such a round meets the rate-us thresholds: the pop-up asks over the game over.
            game.Click("Later");
            return distance;
        }

        static MetaEntity Skin(string name) =>
            Play.Contexts.meta.GetEntities().First(e => e.hasSkin && e.skin.config.name == name);

        [Fact]
        public void ABestScoreUnlocksTheKnightWhichIsNewUntilSeenAndCanBeEquipped()
        {
            var game = Play.Boot();
            Assert.DoesNotContain("NewSkin=NEW", game.Screen());
            RoundToGameOver(game);
            // A score of 10 is the Knight's goal, as the details window test reads it.
            Assert.True(Play.Contexts.meta.roundEntity.currentDistanceScore.value >= 10);
            // Restart goes back to the menu, where the unlock and its NEW badge show.
            game.Click("Restart");
            game.Wait(1f);

            Assert.True(Skin("Knight").isUnlocked);
            Assert.Contains("NewSkin=NEW", game.Screen());
            game.Click("Skins");
            Assert.Contains("Name=Knight New=NEW", game.Screen());
            // Previous is needed because the carousel opens on the equipped Cube and the Knight
            // sorts before it.
            game.Click("Previous");
            game.Wait(1f);
            Assert.Contains("SkinName=Knight", game.Screen());
            // Seen clears the skin's not-seen flag, so no NEW badge is left on screen after
            // equipping.
            game.Click("Seen");
            game.Click("Equip");
            game.Wait(0.5f);

            Assert.False(Skin("Knight").isNotSeen);
            Assert.DoesNotContain("NEW", game.Screen());
            Assert.Equal("Knight", Play.Contexts.core.playerEntity.currentEquippedSkin.value.name);
            Assert.Contains("Equipped=EQUIPPED", game.Screen());
            // Quitting saves the game. A new EncryptedFileStorage then reads the equipped skin's
            // name back from that save.
            game.Quit();
            var storage = new Zalvevex.Common.EncryptedFileStorage();
            Assert.Equal("Knight", storage.GetString("tbs.meta.currentSkin"));
        }

        [Fact]
        public void TheCarouselShowsTheKnightInThePlayersColoursOnceItsTriggerUnlocksIt()
        {
            var game = Play.Boot();
            game.Click("Skins");
            game.Click("Back");
            // This finds the Knight's card in the carousel by its name label and keeps its mesh
            // renderer for the checks before and after the unlock.
            var knight = Object.FindObjectsOfType<IsUnlockedBehaviour>()
                .First(e => e.transform.Find("Name").GetComponent<TMPro.TMP_Text>().text == "Knight")
                .GetComponentInChildren<MeshRenderer>();
            var playerLight = Object.FindObjectOfType<MaterialsSet>().playerLight;
            // While the Knight is locked, its mesh does not use the player's light material.
            Assert.NotSame(playerLight, knight.sharedMaterial);

            RoundToGameOver(game);
            game.Click("Restart");
            game.Wait(1f);

            // Assert.Same checks that the unlock put the very material object on the Knight, not
            // only an equal colour.
            Assert.Same(playerLight, knight.sharedMaterial);
        }

        [Fact]
        public void ALockedSkinCannotBeEquipped()
        {
            var game = Play.Boot();
            game.Click("Skins");
            // The carousel opens on the equipped Cube; the Knight sorts before it.
            game.Click("Previous");
            game.Wait(1f);
            Assert.Contains("SkinName=Knight", game.Screen());
            game.Click("Equip");
            game.Wait(0.5f);

            // Equipping a locked skin leaves the Cube equipped.
            Assert.Equal("Cube", Play.Contexts.core.playerEntity.currentEquippedSkin.value.name);
            Assert.DoesNotContain("Equipped=EQUIPPED", game.Screen());
        }

        [Fact]
        public void TheBestScoreAndLevelAreReportedAndTheHighscoreAchievementUnlocks()
        {
            var game = Play.Boot();
            // A new account starts with level 1 reported.
            Assert.Equal(1, PlayGamesPlatform.Instance.scores["lb_highest_levels"]);
            RoundToGameOver(game);
            // The reported best score is the distance score plus the kill score.
            var score = Play.Contexts.meta.roundEntity.currentDistanceScore.value + Play.Contexts.meta.roundEntity.currentKillScore.value;
            Assert.Equal(score, PlayGamesPlatform.Instance.scores["lb_best_scores"]);

            game.Click("Restart");
            game.Wait(1f);

            // A progress of 100 is a fully unlocked achievement.
            Assert.Equal(100d, PlayGamesPlatform.Instance.achievements["ach_highscore_10"]);
        }

        [Fact]
        public void StatsAreCountedAtGameOverAndKept()
        {
            var game = Play.Boot();
            // The data folder is kept so the second boot runs on the same install.
            var data = Application.persistentDataPath;
            var distance = RoundToGameOver(game);
            game.Quit();

            // Relaunching on the same folder counts a second session and reloads the stats saved
            // at the game over.
            Play.Boot(data);
            var meta = Play.Contexts.meta;
            Assert.Equal(2, meta.sessionsCount.value);
            Assert.Equal(1, meta.GetEntities().First(e => e.hasNumberOfGames).numberOfGames.value);
            // The saved total distance is the round distance cut to an int, so 12.7 is saved as
            // 12.
            Assert.Equal((int)distance, meta.GetEntities().First(e => e.hasTotalDistancePassed).totalDistancePassed.value);
            // This is the one revive RoundToGameOver takes.
            Assert.Equal(1, meta.GetEntities().First(e => e.hasTotalRevivesUsed).totalRevivesUsed.value);
            // Two launches on the same day: the streak stays at one day.
            Assert.Equal(1, meta.GetEntities().First(e => e.hasConsecutiveDays).consecutiveDays.value);
        }

        [Fact]
        public void PlayingTheDayAfterAddsToTheStreakAndASecondLaunchThatDayKeepsIt()
        {
            var data = Play.NewDataFolder();
            // The first boot creates the save, which the storage then edits before the next
            // launches.
            Play.Boot(data).Quit();
            var storage = new Zalvevex.Common.EncryptedFileStorage();
            storage.SetInt("tbs.consecutiveDaysPlayed", 3);
            // Halfway between 24 hours back and midnight: the day before, and less than 24 hours back.
            storage.SetDate("tbs.dateOfLastGame", System.DateTime.Today.AddTicks(-(System.DateTime.Today.AddDays(1) - System.DateTime.Now).Ticks / 2));
            // The edits must be saved before the next boot reads them.
            storage.Save();

            for (var launch = 1; launch <= 2; launch++)
            {
                Play.Boot(data).Quit();
                // The first launch raises the streak from 3 to 4, and the second launch on the
                // same day keeps it at 4.
                Assert.Equal(4, Play.Contexts.meta.GetEntities().First(e => e.hasConsecutiveDays).consecutiveDays.value);
            }
        }

        [Fact]
        public void TheQualityLevelFollowsTheDevice()
        {
            Play.Boot();

            // The stand-in device has 4096 MB; MEDIUM asks for 2048 MB and four cores.
            var expected = SystemInfo.processorCount >= 4 ? QualityLevel.MEDIUM : QualityLevel.FASTEST;
            Assert.Equal(expected, Play.Contexts.meta.qualityLevel.value);
        }

        [Fact]
        public void TheSkinDetailsWindowShowsALockedSkinsGoal()
        {
            var game = Play.Boot();
            game.Click("Skins");
            // Click returns false because the equipped Cube offers no Details button.
            Assert.False(game.Click("Details"));
            game.Click("Previous");
            game.Wait(1f);

            // On the locked Knight, Details opens a window showing its unlock goal.
            Assert.True(game.Click("Details"));
            Assert.Contains("[SkinDetails] Goal=Score 10 points in one run", game.Screen());
            // Back closes only the details window and leaves the skins screen open.
            game.Back();
            Assert.DoesNotContain("[SkinDetails]", game.Screen());
            Assert.Contains("[Skins]", game.Screen());
        }
    }
}
