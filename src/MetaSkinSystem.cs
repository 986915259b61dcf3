/*
 * Groups the skin systems into one feature. InitCurrentSkinSystem reads unlock state from the meta
 * entities that InitSkinsSystem creates, so their relative order here matters.
 */
using Zalvevex.Analytics;

namespace Zalvevex
{
    public class MetaSkinSystem : InjectableFeature
    {
        public MetaSkinSystem(Contexts contexts) : base("Meta Skin System")
        {
            Add(new InitSkinsSystem(contexts));
            Add(new InitCurrentSkinSystem(contexts));
            Add(new SaveCurrentSkinSystem(contexts));
            Add(new ChangeSkinSystem(contexts));
            Add(new SaveUnlockedSkinSystem(contexts));
            Add(new SaveNotSeenSystem(contexts));
            Add(new AnalyticsLogChangeSkinSystem(contexts));
            Add(new AnalyticsLogUnlockSkinSystem(contexts));
            Add(new AnalyticsLogSkinTriggeredSystem(contexts));
        }
    }
}
