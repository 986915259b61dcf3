/*
 * Checks death and the revive modal, and both ways a round is paused. DieFarEnough hops right
 * until the player is killed far enough from the start for a revive to be offered. It then waits
 * for the modal and its input lock, so each revive test starts at the same point. WaitFor advances
 * simulated frames until a condition holds or its time runs out, and MetaTests use it as well.
 */
using System;
using System.Linq;
using AppodealAds.Unity.Api;
using UnityEngine;
using Xunit;
using Zalvevex.Board;
using Zalvevex.Host;
using Zalvevex.Revive;

namespace Zalvevex.Tests
{
    /// <summary>Death and the revive modal, and pausing a round.</summary>
    public class ReviveTests
    {
        /// <summary>
        /// This is shorthand for the contexts of the game booted last.
        /// </summary>
        static Contexts C => Play.Contexts;

        internal static bool WaitFor(GameHost game, Func<bool> done, float seconds = 10f)
        {
            // Time is counted in frames of GameHost.FrameTime, not in wall-clock time. done is
            // checked once more after the loop, so a condition met on the last frame still counts.
            for (var t = 0f; t < seconds && !done(); t += GameHost.FrameTime) game.Frame();
            return done();
        }

        /// <summary>Hops right past the revive distance, then stands until the falling rows catch up.</summary>
        static GameHost DieFarEnough()
        {
            var game = Play.Round(Play.Boot());
            // There are at most five right hops 0.3 s apart, stopping once the player is killed.
            for (var i = 0; i < 5 && !C.core.playerEntity.hasKilled; i++)
            {
                game.Tap(left: false);
                game.Wait(0.3f);
            }
            Assert.True(WaitFor(game, () => C.meta.hasReviveState && C.meta.reviveState.current == ReviveState.ModalDisplayed));
            game.Wait(0.6f); // the modal's input lock
            return game;
        }

        [Fact]
        public void ARevivedForAnAdRunGoesOnOnARebuiltBoard()
        {
            var game = DieFarEnough();
            // The number of earlier ad shows is kept, so that only the shows caused by this click
            // are compared.
            var shows = Appodeal.shows.Count;
            Assert.Contains("[Revive]", game.Screen());

            Assert.True(game.Click("ReviveAd"));
            // Exactly one rewarded video is shown, under the "Revive" placement.
            Assert.Equal(new[] { "Revive" }, Appodeal.shows.Skip(shows).Where(s => s.Key == Appodeal.REWARDED_VIDEO).Select(s => s.Value));
            Assert.True(WaitFor(game, () => C.meta.reviveState.current == ReviveState.WaitingForInput));
            // Rows fall again from a board's length behind the player's row, x + z, however deep
            // the player fell.
            var at = C.core.playerEntity.position.value;
            var boardSize = FeatureTests.Installer<BoardInstaller>().boardConfig.boardSize;
            // With the player at x 3, z 4 and a board size of 10, the last falling row becomes 7 -
            // 10 = -3.
            Assert.Equal((int)(at.x + at.z) - boardSize, C.tiles.lastFallingRow.number);
            Assert.True(game.Click("ReviveContinue"));

            Assert.Equal(GameState.Gameplay, C.meta.gameState.current);
            Assert.Equal(1, C.meta.revivesCount.value);
            var player = C.core.playerEntity;
            Assert.False(player.hasKilled);
            // The revived player stands at height 0 again, back on the board.
            Assert.Equal(0f, player.position.value.y);
            var distance = C.meta.roundEntity.distance.value;
            // A hop on the rebuilt board (a water tile ahead turns the hop down, so either way).
            game.Tap(left: true);
            game.Wait(0.5f);
            // If the forward tap did not add distance, the test tries a hop to the right.
            if (C.meta.roundEntity.distance.value == distance) game.Tap(left: false);
            game.Wait(0.5f);
            Assert.Equal(GameState.Gameplay, C.meta.gameState.current);
            Assert.True(C.meta.roundEntity.distance.value > distance);

            // One revive a round: the next death ends the run.
            Assert.True(WaitFor(game, () => C.meta.gameState.current == GameState.GameOver, 20f));
        }

        [Fact]
        public void AReviveAdClosedEarlyWarnsAndGivesNoRevive()
        {
            var game = DieFarEnough();

            Assert.True(game.Click("ReviveAd"));
            // The host shows the rewarded ad with a Close button, and clicking it ends the ad
            // before its reward.
            Assert.Contains("[Ad] Rewarded <Close>", game.Screen());
            Assert.True(game.Click("Close"));

            Assert.Contains("[OverlayMessage] Message=The ad could not be shown. Please try again later.", game.Screen());
            Assert.Equal(ReviveState.Rejected, C.meta.reviveState.current);
            // The revive is rejected and not counted.
            Assert.Equal(0, C.meta.revivesCount.value);
        }

        [Fact]
        public void DecliningTheReviveEndsTheRun()
        {
            var game = DieFarEnough();
            // The bonus a speed pickup leaves on the player, which the game over takes back.
            C.core.playerEntity.ReplaceSpeedModifier(2f);

            // Rejecting goes to the game over, which takes the speed bonus back to 0 and returns
            // to the menu.
            Assert.True(game.Click("ReviveReject"));
            game.Wait(0.5f);

            Assert.Equal(GameState.PreGameplay, C.meta.gameState.current);
            Assert.Equal(ReviveState.Rejected, C.meta.reviveState.current);
            Assert.Contains("[Menu]", game.Screen());
            Assert.Equal(0f, C.core.playerEntity.speedModifier.value);
        }

        [Fact]
        public void TheReviveCountdownRunsOutAndEndsTheRun()
        {
            var game = DieFarEnough();
            var left = C.meta.reviveCountdown.timeLeft;
            game.Wait(1f);
            // One second of game time takes about one second off the countdown, within 0.1 s
            // either way.
            Assert.InRange(left - C.meta.reviveCountdown.timeLeft, 0.9f, 1.1f);

            // Within five more seconds the countdown runs out and counts as a rejection.
            Assert.True(WaitFor(game, () => C.meta.gameState.current == GameState.PreGameplay, 5f));
            Assert.Equal(ReviveState.Rejected, C.meta.reviveState.current);
        }

        [Fact]
        public void NoReviveIsOfferedCloseToTheStart()
        {
            // The player never taps, so the rows take them after the opening hop alone.
            var game = Play.Round(Play.Boot());

            Assert.True(WaitFor(game, () => C.meta.gameState.current == GameState.GameOver, 20f));
            Assert.Equal(1, C.meta.roundEntity.distance.value);
            // At distance 1 no revive modal is ever shown.
            Assert.False(C.meta.hasReviveState && C.meta.reviveState.current == ReviveState.ModalDisplayed);
        }

        [Fact]
        public void ThePauseModalStopsTheRoundUntilResume()
        {
            var game = Play.Round(Play.Boot());

            Assert.True(game.Click("Pause"));
            var time = C.meta.roundEntity.time.value;
            game.Wait(1f);
            Assert.True(C.core.isRoundPaused);
            // The round time stays exactly the same while the round is paused.
            Assert.Equal(time, C.meta.roundEntity.time.value);
            Assert.Contains("Header=PAUSE", game.Screen());

            Assert.True(game.Click("RESUME"));
            game.Wait(1f);
            Assert.False(C.core.isRoundPaused);
            // After Resume the round time moves on by about the second waited.
            Assert.True(C.meta.roundEntity.time.value > time + 0.9f);

            game.Click("Pause");
            // QUIT ends the round at once and clears the pause.
            Assert.True(game.Click("QUIT"));
            Assert.Equal(GameState.GameOver, C.meta.gameState.current);
            Assert.False(C.core.isRoundPaused);
        }

        [Fact]
        public void ComingBackToTheAppPausesUntilACountdownEnds()
        {
            var game = Play.Round(Play.Boot());

            game.Background();
            // Leaving and coming back to the app pauses the round with the time scale at 0. Its
            // own window blocks the Pause button.
            game.Foreground();
            Assert.True(C.core.isRoundPaused);
            Assert.Equal(0f, Time.timeScale);
            Assert.Contains("[PauseWindow]", game.Screen());
            Assert.False(game.Click("Pause"));

            // Resume starts a countdown from 3, and the round stays paused until it ends. After 1
            // s the label reads 2, and 2.5 s in all is past the end.
            Assert.True(game.Click("Resume"));
            var count = UnityEngine.Object.FindObjectOfType<Zalvevex.Round.UnpauseCountdownView>().label;
            Assert.Equal("3", count.text);
            game.Wait(1f);
            Assert.Equal("2", count.text);
            Assert.True(C.core.isRoundPaused);
            game.Wait(1.5f);
            Assert.False(C.core.isRoundPaused);
            Assert.Equal(1f, Time.timeScale);
        }
    }
}
