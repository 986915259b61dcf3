/*
 * Checks a round from the Start button through hops, the tap queue, the board built ahead and
 * falling behind, stage completion and the scores shown on the game-over and menu windows.
 * WaitForTheFall ends a round by standing still until the falling rows take the player.
 * ScreenOfANewRun starts the built host in its own process to show that saved state survives a
 * real restart.
 */
using System;
using System.Diagnostics;
using System.IO;
using UnityEngine;
using Xunit;
using Zalvevex.Host;

namespace Zalvevex.Tests
{
    public class RoundTests
    {
        static CoreEntity Player => Play.Contexts.core.playerEntity;

        /// <summary>
        /// The distance is cut to an int for these comparisons.
        /// </summary>
        static int Distance => (int)Play.Contexts.meta.roundEntity.distance.value;

        /// <summary>Stands still until the rows falling behind take the player and the round ends.</summary>
        static void WaitForTheFall(GameHost game)
        {
            // The loop waits at most 300 steps of 0.1 s, or 30 s. The last 0.5 s lets the game
            // over settle.
            for (var i = 0; i < 300 && Play.Contexts.meta.gameState.current == GameState.Gameplay; i++) game.Wait(0.1f);
            game.Wait(0.5f);
        }

        /// <summary>Starts the built program on that data folder, reads its first screen and quits.</summary>
        static string ScreenOfANewRun(string data)
        {
            // This runs dotnet on host.dll beside the test assembly with the data folder. Both
            // paths are quoted in case they hold spaces.
            var start = new ProcessStartInfo("dotnet", $"\"{Path.Combine(AppContext.BaseDirectory, "host.dll")}\" --data \"{data}\"")
            {
                RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true,
            };
            using (var host = Process.Start(start))
            {
                // "quit" is written before reading, so ReadToEnd returns once the host exits after
                // showing its first screen.
                host.StandardInput.WriteLine("quit");
                var screen = host.StandardOutput.ReadToEnd();
                host.WaitForExit();
                return screen;
            }
        }

        [Fact]
        public void TheStartButtonStartsARoundAndTapsHop()
        {
            var game = Play.Round(Play.Boot());
            Assert.Equal(GameState.Gameplay, Play.Contexts.meta.gameState.current);
            // The round opens with one hop forward of its own.
            Assert.Equal(new Vector3(0, 0, 1), Player.position.value);
            Assert.Equal(1, Distance);

            // Left is forward, right is right; the second tap waits in the queue for the first hop.
            game.Tap(left: true);
            game.Tap(left: false);
            game.Wait(0.5f);

            // From (0, 0, 1), a hop forward reaches (0, 0, 2), and then a hop right reaches (1, 0,
            // 2). The distance is 1 + 2 = 3.
            Assert.Equal(new Vector3(1, 0, 2), Player.position.value);
            Assert.Equal(3, Distance);
        }

        [Fact]
        public void TheStartButtonIsIgnoredForTheMenusInputBlock()
        {
            var game = Play.Round(Play.Boot());
            WaitForTheFall(game);
            // Restart goes back to the menu and starts its input block.
            game.Click("Restart");

            game.Wait(0.6f);
            // At 0.6 s the block still holds, so Start is ignored.
            game.Click("Start");
            Assert.Equal(GameState.PreGameplay, Play.Contexts.meta.gameState.current);

            game.Wait(0.2f);
            // At 0.8 s in all, Start is taken.
            game.Click("Start");
            Assert.Equal(GameState.Gameplay, Play.Contexts.meta.gameState.current);
        }

        [Fact]
        public void AtMostTwoTapsWaitForTheHopInFlight()
        {
            var game = Play.Round(Play.Boot());

            // With one hop in flight and two taps queued, the fourth tap is dropped. The distance
            // is 1 + 3 = 4.
            for (var i = 0; i < 4; i++) game.Tap(left: true);
            game.Wait(1f);

            Assert.Equal(4, Distance);
        }

        [Fact]
        public void TheBoardIsBuiltAheadAndFallsBehindUntilItTakesAStandingPlayer()
        {
            var game = Play.Round(Play.Boot());
            var tiles = Play.Contexts.tiles;
            var built = tiles.GetEntities(TilesMatcher.AllOf(TilesMatcher.Tile, TilesMatcher.TileCoords));
            // The tile four rows ahead of the player already exists when the round starts.
            Assert.Contains(built, t => t.tileCoords.x == 0 && t.tileCoords.y == 5);

            var row = tiles.lastFallingRow.number;
            var interval = Play.Contexts.meta.levelEntity.currentLevelConfig.forCurrentLevel.FallTilesSpeed;
            // One row falls per FallTilesSpeed interval, so two intervals move the last falling
            // row on by 2.
            game.Wait(2 * interval);
            Assert.Equal(row + 2, tiles.lastFallingRow.number);

            WaitForTheFall(game);
            // The player standing still is killed by the fall, not by an enemy.
            Assert.Equal("Fall", Player.killed.damageType.name);
            Assert.Equal(GameState.GameOver, Play.Contexts.meta.gameState.current);
        }

        [Fact]
        public void TheEndingLineCompletesTheStageAndTheNextLevelIsSavedWithItsColours()
        {
            var game = Play.Round(Play.Boot());
            var data = Application.persistentDataPath;
            var tiles = Play.Contexts.tiles;

            // As a player would: forward while the tile ahead can be walked on and is not deadly, else right.
            for (var i = 0; i < 40 && Play.Contexts.meta.gameState.current == GameState.Gameplay; i++)
            {
                var walkable = tiles.GetEntities(TilesMatcher.Walkable);
                // A falling or deadly tile ahead turns the hop to the right.
                var forward = Array.Exists(walkable, t => !t.isFalling && !t.isDeadly && t.position.value == Player.position.value + Vector3.forward);
                game.Tap(forward);
                game.Wait(0.3f);
            }
            // Crossing the ending line completes the stage and raises the level to 2.
            Assert.Equal(GameState.StageCompleted, Play.Contexts.meta.gameState.current);
            Assert.Equal(2, Play.Contexts.meta.level.value);

            // The colours change only in the menu: level 1's, then level 2's.
            var board = UnityEngine.Object.FindObjectOfType<MaterialsSet>().board;
            // The board still shows level 1's yellow until Continue takes the player to the menu.
            Assert.Equal(Color.yellow, board.color);
            game.Click("Continue");
            game.Wait(0.5f);
            Assert.Contains("CurrentLevel=2", game.Screen());
            Assert.Equal(Color.green, Play.Contexts.meta.levelEntity.currentLevelConfig.forCurrentLevel.CurrentColors.Board);
            Assert.Equal(Color.green, board.color);
            // The player leaves the game, which saves it, and starts it again.
            game.Frame(new FrameInput { applicationPause = true });
            // A separate process on the same data folder opens on level 2.
            Assert.Contains("CurrentLevel=2", ScreenOfANewRun(data));
        }

        [Fact]
        public void TheScoreShowsDuringTheRunAndBecomesTheBestScore()
        {
            var game = Play.Round(Play.Boot());
            game.Tap(left: true);
            game.Wait(0.3f);
            // The round's opening hop plus one forward hop make a score of 2.
            Assert.Contains("[Gameplay] Score=2", game.Screen());

            WaitForTheFall(game);
            game.Click("Restart");
            game.Wait(0.5f);
            Assert.Contains("BestScore=2", game.Screen());
        }

        [Fact]
        public void GameOverShowsItsWindowAndRestartGoesBackToTheMenu()
        {
            var game = Play.Round(Play.Boot());

            WaitForTheFall(game);
            // With only the opening hop, the game over shows a score of 1.
            Assert.Contains("[GameOver] Score=1", game.Screen());

            Assert.True(game.Click("Restart"));
            Assert.Equal(GameState.PreGameplay, Play.Contexts.meta.gameState.current);
            // StartsWith checks that the menu is the first window on the screen.
            Assert.StartsWith("[Menu]", game.Screen());
        }
    }
}
