/*
 * Shop item for removing ads. Granting passes the item to Receive, and the item is offered only
 * while the shared meta context has no remove-ads flag. Its name and description both use the
 * item's asset name.
 */
using UnityEngine;

namespace Zalvevex
{
  [CreateAssetMenu(menuName = "Purchases/RemoveAdsShopItem")]
  public class RemoveAdsShopItem : Common.ShopItem
  {
    public override void Grant()
    {
      item.Receive();
    }

    public override bool IsAvailable()
    {
      return !Contexts.sharedInstance.meta.hasRemoveAds;
    }

    public override string GetLocalizedName()
    {
      return item.name;
    }

    public override string GetDescription()
    {
      return item.name;
    }
  }
}
