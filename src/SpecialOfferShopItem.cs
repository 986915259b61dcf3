/*
 * Shop item for a timed special offer, carrying its localization key and default duration.
 * Granting hands the item to Receive, and availability depends on how many rounds the player has
 * finished.
 */
using Zalvevex.Common;
using UnityEngine;
using Zenject;

namespace Zalvevex
{
  [CreateAssetMenu(menuName = "Purchases/Shop Items/SpecialOfferShopItem")]
  public class SpecialOfferShopItem : Common.ShopItem
  {
    public string localizationKey;
    public float durationMinutes;
    public int roundsFinishedRequired;
    public float discount;
    [Inject] private readonly IStorageService _storageService;

    private string _initialOfferRoundsFinishedRequiredKey = "initialOfferRoundsFinishedRequired";

    public override void Grant()
    {
      item.Receive();
    }

    public override bool IsAvailable()
    {
      // The stored count of finished rounds must reach the threshold, which remote settings may
      // override; for example, with a threshold of 3, two finished rounds give false and three
      // give true.
      return _storageService.GetInt("tbs.meta.roundsFinished", 0) >=
             UnityEngine.RemoteSettings.GetInt(_initialOfferRoundsFinishedRequiredKey, roundsFinishedRequired);
    }

    public override string GetLocalizedName()
    {
      return _localizationService.GetLocalizedText(localizationKey);
    }

    public override string GetDescription()
    {
      return string.Empty;
    }
  }
}
