/*
 * Finds audio sources by object name and checks how they follow the game. Music swaps between menu
 * and in-game tracks with the game state. The Music and Sfx switches persist across boots on the
 * same data folder. Biome ambience loops while one-shot biome sounds are scheduled by a core timer
 * entity until the round ends. LastOneShot reads the non-public instance property named
 * lastOneShot through reflection; null means no one-shot has played.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;
using Zalvevex.Host;

namespace Zalvevex.Tests
{
    public class SoundTests
    {
        /// <summary>
        /// First throws if no source has that name, so a missing object fails the test.
        /// </summary>
        static AudioSource Source(string name) => Object.FindObjectsOfType<AudioSource>().First(s => s.name == name);

        static AudioClip LastOneShot(AudioSource source) =>
            (AudioClip)typeof(AudioSource).GetProperty("lastOneShot", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(source);

        [Fact]
        public void TheMusicFollowsTheGameState()
        {
            // Play.Round starts a round from the booted menu.
            var game = Play.Round(Play.Boot());
            // The run's track starts on the menu and goes on through the round.
            Assert.True(Source("IngameMusic").isPlaying);
            Assert.False(Source("MenuMusic").isPlaying);

            // Ending the round must stop the in-game track and start the menu one.
            FeatureTests.EndRound(game);

            Assert.False(Source("IngameMusic").isPlaying);
            Assert.True(Source("MenuMusic").isPlaying);

            game.Click("Restart");
            // The wait lets the restart reach gameplay before the tracks are checked.
            game.Wait(1f);

            Assert.True(Source("IngameMusic").isPlaying);
            Assert.False(Source("MenuMusic").isPlaying);
        }

        [Fact]
        public void TheMusicAndSfxSwitchesAreKept()
        {
            var data = Play.NewDataFolder();
            var game = Play.Boot(data);

            game.Click("Music");
            game.Click("Sfx");
            game.Wait(0.5f);

            // The ambience is muted along with Sfx, not with the music switch.
            Assert.True(Source("IngameMusic").mute);
            Assert.True(Source("Sfx").mute);
            Assert.True(Source("BiomeAmbient").mute);
            game.Quit();

            // Rebooting on the same folder loads the muted states, so the menu track starts muted.
            game = Play.Boot(data);
            Assert.True(Source("MenuMusic").mute);
            Assert.True(Source("Sfx").mute);
            Assert.Contains("MusicState=Off", game.Screen());

            // MusicSwitch turns music back on from the menu and updates its label at once.
            game.Click("MusicSwitch");
            Assert.False(Source("MenuMusic").mute);
            Assert.Contains("MusicState=On", game.Screen());
        }

        [Fact]
        public void TheAmbienceStartedWhileSfxWasOffLoopsOnceItIsSwitchedOn()
        {
            var data = Play.NewDataFolder();
            var game = Play.Boot(data);
            game.Click("Sfx");
            game.Wait(0.5f);
            game.Quit();

            // Sfx starts muted here, so the ambience begins while it is off and is then switched
            // on.
            game = Play.Boot(data);
            game.Click("Sfx");
            game.Wait(0.5f);

            var ambient = Source("BiomeAmbient");
            Assert.True(ambient.isPlaying);
            Assert.NotNull(ambient.clip);
            Assert.True(ambient.loop);
        }

        [Fact]
        public void TheBiomeAmbienceLoopsAndItsSoundsComeAtRandomUntilTheRoundEnds()
        {
            var game = Play.Boot();
            var sfx = Source("Sfx");
            Assert.True(Source("BiomeAmbient").isPlaying);
            Assert.Null(LastOneShot(sfx));

            // The biome's sounds come every 5 to 10 seconds, each arming the next.
            game.Wait(9f);
            Assert.NotNull(LastOneShot(sfx));
            // Exactly one biome sound timer exists, because each sound arms the next rather than
            // adding timers.
            Assert.Single(Play.Contexts.core.GetEntities(CoreMatcher.AllOf(CoreMatcher.Timer, CoreMatcher.BiomeSoundTimer)));

            FeatureTests.EndRound(Play.Round(game));

            Assert.False(Source("BiomeAmbient").isPlaying);
            // Ending the round removes the pending biome sound timer as well as stopping the
            // ambience.
            Assert.Empty(Play.Contexts.core.GetEntities(CoreMatcher.AllOf(CoreMatcher.Timer, CoreMatcher.BiomeSoundTimer)));
        }
    }
}
