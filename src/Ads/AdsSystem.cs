/*
 * Groups the six ad systems into one feature, each built with the shared contexts and added in
 * this order.
 */
namespace Zalvevex.Ads
{
    public class AdsSystem : InjectableFeature
    {
        public AdsSystem(Contexts contexts)
        {
            Add(new HideBannerSystem(contexts));
            Add(new ShowStartupBannerSystem(contexts));
            Add(new NotifyRewardedAdReadySystem(contexts));
            Add(new ShowStartupInterstitialSystem(contexts));
            Add(new IncrementFinishedGamesSystem(contexts));
            Add(new ShowGameOverInterstitialSystem(contexts));
        }
    }
}
