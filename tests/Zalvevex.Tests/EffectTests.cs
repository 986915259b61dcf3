/*
 * Checks the four pickup effects end to end. Each test builds a round whose first tile ahead
 * carries a pickup made by the biome's own config, then hops onto it and onto whatever follows. It
 * then reads the player's components, the core context's effect flags and the HUD text.
 * RoundWithPickup is the shared setup: it lays out the tiles, drops the pickup and runs one frame
 * so the round sees it before any hop.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using Zalvevex.Host;

namespace Zalvevex.Tests
{
    /// <summary>
    /// Pickups, made through the biome's own pickup configs on the first tile ahead, then enemies
    /// of the other colour behind them.
    /// </summary>
    public class EffectTests
    {
        static GameHost RoundWithPickup(string pickup, params string[] after)
        {
            // The tiles ahead are one Ground tile, then the given ones. With "Deadly" after it,
            // the first enemy stands one hop past the pickup.
            var game = Ahead.Round(new[] { "Ground" }.Concat(after).ToArray());
            // The position x 0, z 2 is the tile straight ahead, since a round opens with the
            // player at z 1. First throws if the biome has no pickup of that name.
            Ahead.Biome.pickups.First(p => p.name == pickup).Create(Play.Contexts.core.CreateEntity(), new Vector3(0, 0, 2));
            game.Frame();
            return game;
        }

        [Fact]
        public void AnExtraLifeTakesAHitInsteadOfTheRun()
        {
            var game = RoundWithPickup("ExtraLife", "Deadly");

            Ahead.Hop(game);
            Assert.Equal(1, Ahead.Player.extraLifes.amount);
            // The first hop banks the life and removes the pickup entity from tile (0, 2), so it
            // cannot be taken twice.
            Assert.DoesNotContain(Play.Contexts.core.GetEntities(), e => e.isPickup && e.tileCoords.x == 0 && e.tileCoords.y == 2);

            // The second hop lands on the enemy, and the banked life takes the hit.
            Ahead.Hop(game);
            Assert.False(Ahead.Player.hasKilled);
            Assert.Equal(0, Ahead.Player.extraLifes.amount);
            // A lost life grants a moment of immortality.
            Assert.True(Play.Contexts.core.isImmortalityActive);
            Assert.Equal(GameState.Gameplay, Play.Contexts.meta.gameState.current);
        }

        [Fact]
        public void InvincibilityKillsEnemiesOfTheOtherColourForItsCount()
        {
            var game = RoundWithPickup("Invincibility", "Deadly", "Deadly");

            Ahead.Hop(game);
            // Picking it up alone starts the count at 3 and uses none.
            Assert.Equal(3, Play.Contexts.core.invincibilityActiveEntity.killsLeft.value);

            // Two more hops go through both enemies, so 3 - 2 leaves 1 kill, and both kills are
            // counted on the player.
            Ahead.Hop(game, 2);
            Assert.False(Ahead.Player.hasKilled);
            Assert.Empty(Ahead.Enemies);
            Assert.Equal(2, Ahead.Player.enemiesKilledCount.value);
            Assert.Equal(1, Play.Contexts.core.invincibilityActiveEntity.killsLeft.value);
        }

        [Fact]
        public void ImmortalityLastsItsTime()
        {
            var game = RoundWithPickup("Immortality", "Deadly");

            // The first hop takes the pickup and the second lands on the enemy.
            Ahead.Hop(game, 2);
            Assert.False(Ahead.Player.hasKilled);
            Assert.True(Play.Contexts.core.isImmortalityActive);
            // The enemy is not killed: the hit is only neutralized.
            Assert.Single(Ahead.Enemies);

            // Five seconds of game time outlast the effect.
            game.Wait(5f);
            Assert.False(Play.Contexts.core.isImmortalityActive);
        }

        [Fact]
        public void ASpeedPickupAddsToThePlayersSpeed()
        {
            var game = RoundWithPickup("Speed", "Ground");
            var before = Ahead.Player.speed.value;

            Ahead.Hop(game);

            Assert.Equal(2f, Ahead.Player.speedModifier.value);
            // The speed must rise by more than 1.5, so the modifier of 2 reaches the speed itself.
            // The message shows both values if it fails.
            Assert.True(Ahead.Player.speed.value > before + 1.5f, $"{before} -> {Ahead.Player.speed.value}");
        }

        [Fact]
        public void TheEffectsShowOnTheHudWhileTheyLast()
        {
            var game = RoundWithPickup("ExtraLife", "Deadly");
            // Each effect's HUD label is checked on a fresh round, first before the pickup, then
            // while the effect lasts.
            Assert.DoesNotContain("Life=LIFE", game.Screen());
            Ahead.Hop(game);
            Assert.Contains("Life=LIFE", game.Screen());
            // The hit on the enemy uses up the life, so its label goes.
            Ahead.Hop(game);
            Assert.DoesNotContain("Life=LIFE", game.Screen());

            game = RoundWithPickup("Immortality", "Ground");
            Ahead.Hop(game);
            Assert.Contains("Immortality=IMMORTAL", game.Screen());
            game.Wait(5f);
            Assert.DoesNotContain("IMMORTAL", game.Screen());

            game = RoundWithPickup("Invincibility", "Ground");
            Assert.DoesNotContain("INVINCIBLE", game.Screen());
            Ahead.Hop(game);
            Assert.Contains("Invincibility=INVINCIBLE", game.Screen());
        }
    }
}
