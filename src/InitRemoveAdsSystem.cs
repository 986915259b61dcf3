/*
 * On initialization it asks the in-app service whether the remove-ads product, named by a fixed
 * product id, is owned, and it stores the answer as the meta remove-ads flag.
 */
using Entitas;
using Zenject;

namespace Zalvevex
{
  public class InitRemoveAdsSystem : IInitializeSystem
  {
    [Inject]
    private readonly Common.InAppService _inAppService;

    private readonly Contexts _contexts;

    public InitRemoveAdsSystem(Contexts contexts)
    {
      _contexts = contexts;
    }

    public void Initialize()
    {
      var hasRemoveAds = _inAppService.IsBought("com.branora.splashycube.noads");
      _contexts.meta.hasRemoveAds = hasRemoveAds;
    }
  }
}
