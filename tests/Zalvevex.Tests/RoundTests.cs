using Xunit;

namespace Zalvevex.Tests
{
    public class RoundTests
    {
        [Fact]
        public void TheStartButtonStartsARoundAndTapsHop()
        {
            var game = Play.Round(Play.Boot());
            Assert.Equal(GameState.Gameplay, Play.Contexts.meta.gameState.current);
            // The round opens with one hop forward of its own.
            Assert.Equal(1, Play.Contexts.meta.roundEntity.distance.value);

            game.Tap(left: true);
            game.Wait(0.5f);

            Assert.Equal(2, Play.Contexts.meta.roundEntity.distance.value);
        }
    }
}
