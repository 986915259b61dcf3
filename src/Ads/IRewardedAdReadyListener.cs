/*
 * Declares one callback that implementers receive with a rewarded-ad readiness flag.
 */
namespace Zalvevex.Ads
{
    public interface IRewardedAdReadyListener
    {
        void OnRewardedAdReady(bool isReady);
    }
}
