/*
 * Checks that a boot settles on the menu in the pre-gameplay state, and that the loading bar's
 * fill is already 1 when BootDone fires and the loading screen is gone two seconds after launch.
 */
using UnityEngine;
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

        [Fact]
        public void TheLoadingBarIsFullWhenBootDoneFiresThenTheLoadingScreenGoes()
        {
            var game = Play.Launch();
            var bar = Object.FindObjectOfType<BootLoadingBehaviour>().fill;
            // Stays null if BootDone never fires during the wait, so the check below then fails.
            float? barAtBootDone = null;
            BootStrapper.BootDone += () => barAtBootDone = bar.fillAmount;
            game.Wait(2f);

            Assert.Equal(1f, barAtBootDone);
            Assert.Null(Object.FindObjectOfType<BootLoadingBehaviour>());
        }
    }
}
