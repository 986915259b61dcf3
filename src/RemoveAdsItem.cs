/*
 * Item asset whose receipt sets the meta remove-ads flag, which NonConsumableButton and
 * RemoveAdsShopItem check.
 */
using UnityEngine;
using Zenject;

namespace Zalvevex
{
  [CreateAssetMenu(menuName = "Purchases/RemoveAds Item")]
  public class RemoveAdsItem : Item
  {
    [Inject]
    private readonly Contexts _contexts;

    public override void Receive()
    {
      _contexts.meta.hasRemoveAds = true;
    }
  }
}
