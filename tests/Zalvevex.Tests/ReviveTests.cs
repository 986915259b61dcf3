using Xunit;
using Xunit.Abstractions;

namespace Zalvevex.Tests
{
    public class ReviveTests
    {
        readonly ITestOutputHelper _out;
        public ReviveTests(ITestOutputHelper o) { _out = o; }

        [Fact]
        public void Scratch()
        {
            var game = Play.Round(Play.Boot());
            var c = Play.Contexts;
            game.Tap(false); game.Tap(false); game.Tap(false);
            for (int i = 0; i < 200; i++)
            {
                game.Frame();
                var p = c.core.playerEntity;
                _out.WriteLine($"{i} {c.meta.gameState.current} revive={(c.meta.hasReviveState ? c.meta.reviveState.current.ToString() : "-")} pos={p.position.value} killed={p.hasKilled} falling={p.isFalling} t={UnityEngine.Time.timeScale}");
            }
            _out.WriteLine(game.Screen());
        }
    }
}
