using Entitas;

namespace Zalvevex.Ads
{
    [Meta]
    public class RewardedAdReadyListenerComponent : IComponent
    {
        /// <summary>
        /// Notified whenever rewarded ad availability may have changed.
        /// </summary>
        public IRewardedAdReadyListener listener;
    }
}
