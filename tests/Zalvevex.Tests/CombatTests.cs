using System.Collections.Generic;
using System.Linq;
using Opencoding.CommandHandlerSystem;
using UnityEngine;
using Xunit;
using Zalvevex.Board;
using Zalvevex.Combat;
using Zalvevex.Host;

namespace Zalvevex.Tests
{
    /// <summary>
    /// A round whose first cells straight ahead, (0, 2) on, are laid in the menu as a tileset of
    /// the biome's own tiles, the way the board places tilesets: a cell is a tile name, or
    /// "Killable" / "Deadly" for a tileset enemy of the player's / the other colour on ground.
    /// </summary>
    public static class Ahead
    {
        public static Biome Biome => Play.Contexts.meta.biome.value;
        public static CoreEntity Player => Play.Contexts.core.playerEntity;
        static int _length;

        public static GameHost Round(params string[] cells) => Round(Play.Boot(), cells);

        /// <summary>The same from the menu of a game already running.</summary>
        public static GameHost Round(GameHost game, string[] cells)
        {
            _length = cells.Length;
            var tileset = ScriptableObject.CreateInstance<Tileset>();
            tileset.size = new Vector2Int(1, cells.Length);
            tileset.tiles = new List<Tile>();
            tileset.customEnemies = new List<Enemy>();
            tileset.pickups = new List<TilesetPickup>();
            tileset.dontSpawnTiles = new List<Vector2Int>();
            tileset.tilesetEnemies = new List<TilesetEnemy>();
            for (var y = 0; y < cells.Length; y++)
            {
                var pos = new Vector2Int(0, y);
                var enemy = cells[y] == "Killable" || cells[y] == "Deadly";
                tileset.tiles.Add(Biome.tiles.First(t => t.name == (enemy ? "Ground" : cells[y])));
                if (!enemy) tileset.dontSpawnTiles.Add(pos);
                else tileset.tilesetEnemies.Add(new TilesetEnemy
                {
                    pos = pos, enemy = (BasicEnemy)Biome.enemies[0],
                    strength = cells[y] == "Killable" ? EnemyStrength.Weaker : EnemyStrength.Stronger,
                });
            }
            tileset.Create(Play.Contexts.tiles.CreateEntity(), new Vector3(0, 0, 2));
            return Play.Round(game);
        }

        /// <summary>Hops forward n tiles, a tap each.</summary>
        public static void Hop(GameHost game, int n = 1)
        {
            for (var i = 0; i < n; i++)
            {
                game.Tap(left: true);
                game.Wait(0.3f);
            }
        }

        /// <summary>The enemies on the laid cells.</summary>
        public static List<CoreEntity> Enemies => Play.Contexts.core.GetEntities()
            .Where(e => e.isEnemy && e.tileCoords.x == 0 && e.tileCoords.y >= 2 && e.tileCoords.y < 2 + _length).ToList();

        public static TilesEntity TileAt(int y) => Play.Contexts.tiles.GetEntities()
            .First(t => t.isTile && t.hasTileCoords && t.tileCoords.x == 0 && t.tileCoords.y == y && !t.flagDestroy);

        /// <summary>Stands still until the round is over, restarts and starts the next round on a new board.</summary>
        public static void NextRound(GameHost game)
        {
            for (var i = 0; i < 100 && Play.Contexts.meta.gameState.current == GameState.Gameplay; i++) game.Wait(0.1f);
            game.Wait(0.5f);
            game.Click("Restart");
            Play.Round(game);
        }
    }

    public class CombatTests
    {
        [Fact]
        public void HoppingOntoEnemiesOfThePlayersColourKillsThem()
        {
            var game = Ahead.Round("Killable", "Killable");
            Assert.Equal(2, Ahead.Enemies.Count);
            Assert.All(Ahead.Enemies, e => Assert.Equal(Ahead.Player.colorAlignment.value, e.colorAlignment.value));

            Ahead.Hop(game, 2);

            Assert.Empty(Ahead.Enemies);
            Assert.False(Ahead.Player.hasKilled);
            Assert.Equal(2, Ahead.Player.enemiesKilledCount.value);
            Assert.Equal(20, Play.Contexts.meta.roundEntity.currentKillScore.value);
            Assert.Equal(GameState.Gameplay, Play.Contexts.meta.gameState.current);
        }

        [Fact]
        public void AnEnemyOfTheOtherColourKillsThePlayer()
        {
            var game = Ahead.Round("Deadly");
            Assert.NotEqual(Ahead.Player.colorAlignment.value, Ahead.Enemies.Single().colorAlignment.value);

            Ahead.Hop(game);

            Assert.Equal("Enemy", Ahead.Player.killed.damageType.name);
            Assert.Equal(0, Play.Contexts.meta.roundEntity.currentKillScore.value);
            // Too short a run for a revive: straight to game over.
            Assert.Equal(GameState.GameOver, Play.Contexts.meta.gameState.current);
        }

        [Fact]
        public void KillsInQuickSuccessionRaiseTheFrenzyUntilItsTimerRunsOut()
        {
            var game = Ahead.Round("Killable", "Killable", "Killable");
            var core = Play.Contexts.core;

            // The first kill only starts the frenzy timer.
            Ahead.Hop(game);
            Assert.Equal(0, core.frenzyLevel.value);
            Assert.True(core.frenzyLevelEntity.hasFrenzyTimer);

            Ahead.Hop(game, 2);
            Assert.Equal(2, core.frenzyLevel.value);
            // 5 × (1 + level) a kill, and the third one has the frenzy boost: (int)(2 * 0.5) = 1.
            Assert.Equal(31, Play.Contexts.meta.roundEntity.currentKillScore.value);

            game.Wait(2.2f);
            Assert.Equal(0, core.frenzyLevel.value);
            Assert.False(core.frenzyLevelEntity.hasFrenzyTimer);
        }

        [Fact]
        public void ACycleTrapTurnsDeadlyAndBackOnItsTimerAndKillsWhileDeadly()
        {
            var game = Ahead.Round("Ground", "Spikes");
            var spikes = Ahead.TileAt(3);
            var states = new List<bool>();
            for (var i = 0; i < 40; i++)
            {
                game.Frame();
                if (states.Count == 0 || states[states.Count - 1] != spikes.isDeadly) states.Add(spikes.isDeadly);
            }
            Assert.True(states.Count >= 4, string.Join(",", states));

            Ahead.Hop(game);
            // Waits (10 s at most each) for the spikes to rise, then hops onto them.
            for (var t = 0f; t < 10f && spikes.isDeadly; t += GameHost.FrameTime) game.Frame();
            for (var t = 0f; t < 10f && !spikes.isDeadly; t += GameHost.FrameTime) game.Frame();
            Assert.True(spikes.isDeadly);
            Ahead.Hop(game);

            Assert.Equal("Obstacle", Ahead.Player.killed.damageType.name);
        }

        [Fact]
        public void AFloorSwitchTurnsItsRemoteTrapOff()
        {
            var game = Ahead.Round("Switch", "Ground", "FireGate");
            var gate = Ahead.TileAt(4);
            Assert.True(gate.isDeadly);

            Ahead.Hop(game, 3);

            Assert.False(gate.isDeadly);
            Assert.False(Ahead.Player.hasKilled);
            Assert.Equal(4, Ahead.Player.tileCoords.y);
        }

        [Fact]
        public void ASwitchPooledWhilePressedWorksAgainWhenReused()
        {
            var game = Ahead.Round("Switch", "Ground", "FireGate");
            Ahead.Hop(game);
            // The round ends with the player on the switch: it goes back to the pool pressed.
            game.Click("Pause");
            game.Click("QUIT");
            game.Click("Restart");
            game.Wait(0.5f);

            Ahead.Round(game, new[] { "Switch", "Ground", "FireGate" });
            Ahead.Hop(game, 3);

            Assert.False(Ahead.Player.hasKilled);
            Assert.Equal(4, Ahead.Player.tileCoords.y);
        }

        [Fact]
        public void AProtectedPlayerFallsOnceTheProtectionIsSpent()
        {
            var game = Ahead.Round("Ground", "Ground");
            Ahead.Biome.pickups.First(p => p.name == "Immortality").Create(Play.Contexts.core.CreateEntity(), new Vector3(0, 0, 2));
            Ahead.Biome.pickups.First(p => p.name == "ExtraLife").Create(Play.Contexts.core.CreateEntity(), new Vector3(0, 0, 3));
            Ahead.Hop(game, 2);

            // The rows fall away under the player while immortality lasts, then the extra life
            // takes the fall and gives a second more, then the player falls.
            game.Wait(5f);
            Assert.False(Ahead.Player.hasKilled);
            Assert.Equal(0, Ahead.Player.extraLifes.amount);
            game.Wait(1f);
            Assert.Equal("Fall", Ahead.Player.killed.damageType.name);
        }

        [Fact]
        public void ARemoteTrapKillsWhileDeadly()
        {
            var game = Ahead.Round("Ground", "FireGate");

            Ahead.Hop(game, 2);

            Assert.Equal("Obstacle", Ahead.Player.killed.damageType.name);
        }

        [Fact]
        public void AProjectileTrapFiresDownThePlayersRow()
        {
            var game = Ahead.Round("Ground", "Ground", "Ground", "BoulderTrap");
            var boulder = Play.Contexts.core.GetEntities().Single(e => e.hasProjectile);
            Assert.False(boulder.hasVelocity);

            // A hop onto a new tile of the trap's column starts the boulder towards the player.
            game.Tap(left: true);
            game.Wait(0.2f);
            Assert.True(boulder.velocity.value > 0);
            Assert.Equal(Vector3.back, boulder.movementDirection.value);

            game.Wait(1f);
            Assert.Equal("Obstacle", Ahead.Player.killed.damageType.name);
            Assert.Equal(GameState.GameOver, Play.Contexts.meta.gameState.current);
        }

        [Fact]
        public void ADelayedProjectileIsScheduledOnceWhileThePlayerHopsDownItsColumn()
        {
            var game = Play.Boot();
            ((Zalvevex.Traps.ProjectileTrapTile)Ahead.Biome.tiles.First(t => t.name == "BoulderTrap")).projectiles[0].startDelay = 3;
            Ahead.Round(game, new[] { "Ground", "Ground", "Ground", "Ground", "Ground", "BoulderTrap" });

            // The boulder comes into play when the player reaches row 3, and is scheduled from row 4 on.
            Ahead.Hop(game, 4);

            Assert.Single(Play.Contexts.core.GetEntities(), e => e.hasScheduledStartProjectile);
        }

        [Fact]
        public void ThePlayerDrownsInWater()
        {
            var game = Ahead.Round("Water");

            Ahead.Hop(game);

            Assert.Equal("Drown", Ahead.Player.killed.damageType.name);
        }

        [Fact]
        public void TheBoardPlacesASwitchWithItsGateAsATileset()
        {
            var game = Play.Round(Play.Boot());
            TilesEntity floorSwitch = null;
            for (var round = 0; round < 10 && floorSwitch == null; round++)
            {
                Ahead.NextRound(game);
                floorSwitch = Play.Contexts.tiles.GetEntities().FirstOrDefault(t => t.hasTilesetChild && t.tileType.value.name == "Switch");
            }

            Assert.Equal("SwitchGate", floorSwitch.tilesetChild.parent.tilesetInstance.tileset.name);
            Assert.True(floorSwitch.flagDontSpawn);
        }

        [Fact]
        public void ABoulderTakesAPickupInItsWayWithoutAnError()
        {
            var game = Ahead.Round("Ground", "Ground", "Ground", "BoulderTrap");
            Ahead.Biome.pickups[0].Create(Play.Contexts.core.CreateEntity(), new Vector3(0, 0, 3));

            var log = FeatureTests.Log(() => { Ahead.Hop(game); game.Wait(1f); });

            Assert.DoesNotContain("Exception", log);
            Assert.DoesNotContain(Play.Contexts.core.GetEntities(), e => e.isPickup && e.tileCoords.y == 3);
        }

        [Fact]
        public void ABoulderOnTheRowOfARoundsFirstHopRaisesNoError()
        {
            var game = Play.Boot();
            // Boulders come from level 2; the second round's board has one on the row of its first hop.
            var setProgress = CommandHandlers.registered["SetProgress"];
            setProgress.Value.Invoke(setProgress.Key, new object[] { 2 });
            Play.Round(game);

            var log = FeatureTests.Log(() => Ahead.NextRound(game));

            Assert.DoesNotContain("Exception", log);
            Assert.Contains(Play.Contexts.core.GetEntities(), e => e.hasProjectile && e.tileCoords.x == Ahead.Player.tileCoords.x);
        }
    }
}
