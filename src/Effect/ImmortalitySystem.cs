/*
 * Groups the immortality systems in run order: consume requests, neutralize damage, refresh
 * indicators, then end the effect when its timer is removed.
 */
using Zalvevex.Effect.Immortality;

namespace Zalvevex.Effect
{
    public class ImmortalitySystem : InjectableFeature
    {
        public ImmortalitySystem(Contexts contexts)
        {
            Add(new ConsumeImmortalityRequestSystem(contexts));
            Add(new CheckImmortalitySystem(contexts));
            Add(new UpdateIndicatorViewSystem(contexts));
            Add(new ImmortalityTimerEndedSystem(contexts));
        }
    }
    
}
