/*
 * Bundles five music-changing reactive systems into one feature so they run together. Each system
 * is built from the same Contexts.
 */
using Zalvevex.Sound;

namespace Zalvevex
{
    public class MusicSystem : InjectableFeature
    {
        public MusicSystem(Contexts contexts)
        {
            Add(new ChangeMusicOnGameoverSystem(contexts));
            Add(new ChangeMusicOnPreGameplaySystem(contexts));
            Add(new ChangeMusicOnGameplaySystem(contexts));
            Add(new ChangeMusicOnReviveSystem(contexts));
            Add(new ChangeMusicAfterReviveSystem(contexts));
        }
    }
}
