/*
 * Feature that runs sound-controller setup for new actors and skin changes, then pickup sounds,
 * then the biome sound systems.
 */
using Zalvevex.Sound;
namespace Zalvevex
{
    public class SfxSystem : InjectableFeature
    {
        public SfxSystem(Contexts contexts)
        {
            Add(new InitSoundControllersSystem(contexts));
            Add(new InitControllerOnSkinChangeSystem(contexts));
            Add(new PickedPickupSoundSystem(contexts));
            Add(new BiomeSfxSystem(contexts));
        }
    }
}
