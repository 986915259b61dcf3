using System;
using System.Linq;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;
using Zalvevex.Board;

namespace Zalvevex.Tests
{
    public class ExploreJobsATests
    {
        readonly ITestOutputHelper _out;
        public ExploreJobsATests(ITestOutputHelper o) { _out = o; }

        [Fact]
        public void Explore()
        {
            var game = Play.Round(Play.Boot());
            var c = Play.Contexts;
            var cfg = c.meta.levelEntity.currentLevelConfig.forCurrentLevel;
            _out.WriteLine($"level {c.meta.level.value} req {cfg.RequiredDistance} endlen {cfg.EndingLineLength} fall {cfg.FallTilesSpeed}");
            for (int i = 0; i < 40 && c.meta.gameState.current == GameState.Gameplay; i++)
            {
                var p = c.core.playerEntity.position.value;
                var tiles = c.tiles.GetEntities().Where(t => t.hasTileCoords && t.isTile).ToList();
                var fwd = tiles.FirstOrDefault(t => t.position.value == p + Vector3.forward);
                var left = fwd != null && fwd.isWalkable && !fwd.isFalling;
                _out.WriteLine($"{i} pos {p} dist {c.meta.roundEntity.distance.value} tiles {tiles.Count} falling {tiles.Count(t => t.isFalling)} lastFall {(c.tiles.hasLastFallingRow ? c.tiles.lastFallingRow.number : -99)} end {c.tiles.hasEndingLinePhase} fwdWalk {left} endTiles {tiles.Count(t=>t.isEndOfLevel)}");
                game.Tap(left);
                game.Wait(0.3f);
            }
            _out.WriteLine($"state {c.meta.gameState.current} level {c.meta.level.value}");
            _out.WriteLine(game.Screen());
        }
    }
}
