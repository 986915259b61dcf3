/*
 * Groups the biome sound systems into one feature, in this order: ambient start and stop, the
 * first and repeating background sound timers, and stopping the timers on game over.
 */
using Zalvevex.Sound;

namespace Zalvevex
{
    public class BiomeSfxSystem : InjectableFeature
    {
        public BiomeSfxSystem(Contexts contexts)
        {
            Add(new StartAmbientSystem(contexts));
            Add(new StopAmbientSystem(contexts));
            Add(new PlayFirstSoundSystem(contexts));
            Add(new PlayNextSoundSystem(contexts));
            Add(new StopPlayingSoundsSystem(contexts));
        }
    }
}
