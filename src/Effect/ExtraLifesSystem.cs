/*
 * Sets the order of the extra-life systems: apply requests, then the game-over reset, then check
 * hits against lives, then notify listeners.
 */
using Zalvevex.Effect.ExtraLifes;

namespace Zalvevex.Effect
{
    public class ExtraLifesSystem: InjectableFeature
    {
        public ExtraLifesSystem(Contexts contexts)
        {
            Add(new ConsumeExtraLifesRequestSystem(contexts));
            Add(new ResetExtraLifesSystem(contexts));
            Add(new CheckExtraLifesSystem(contexts));
            Add(new NotifyExtraLifesChangeListenersSystem(contexts));
        }
    }
}
