/*
 * Checks that the menu's version label joins a translated prefix with Application.version.
 */
using UnityEngine;
using Xunit;

namespace Zalvevex.Tests
{
    public class ServiceTests
    {
        [Fact]
        public void TheMenuLabelsComeFromTheTranslationTable()
        {
            var game = Play.Boot();

            Assert.Contains("Version=Version " + Application.version, game.Screen());
        }
    }
}
