using Xunit;

namespace Zalvevex.Tests
{
    public class BootTests
    {
        [Fact]
        public void BootEndsOnTheMenu()
        {
            var game = Play.Boot();

            Assert.Equal(GameState.PreGameplay, Play.Contexts.meta.gameState.current);
            Assert.Contains("[Menu]", game.Screen());
        }
    }
}
