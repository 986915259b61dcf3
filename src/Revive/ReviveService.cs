/*
 * Computes revive prices and decides whether a revive may be offered, reading counters from the
 * unique meta context and limits from ReviveConfig.
 */
namespace Zalvevex.Revive
{
    using Zalvevex.Common;
    using UnityEngine;
    using Zenject;

    public class ReviveService
    {
        [Inject]
        private readonly ReviveConfig _reviveConfig;

        [Inject]
        private readonly Contexts _contexts;

        [Inject]
        private readonly IAdService _adService;

        public int GetRevivePrice(int reviveNumer)
        {
            // Price grows geometrically: with price 10 and multiplier 2, revive number 0 costs 10,
            // number 1 costs 20 and number 2 costs 40.
            return (int)(this._reviveConfig.price * Mathf.Pow(this._reviveConfig.priceMultiplier, reviveNumer));
        }

        public int GetTotalRevivePrice()
        {
            var purchaseCount = this._contexts.meta.revivesForCurrencyCount.value;
            var totalPrice = 0;

            // Sums the price of every gold revive bought so far; with no purchases the total is 0.
            for (var i = 0; i < purchaseCount; i++)
            {
                totalPrice += this.GetRevivePrice(i);
            }

            return totalPrice;
        }

        public int GetSCRevivesCount()
        {
            return this._contexts.meta.revivesForCurrencyCount.value;
        }

        public bool IsReviveAvailable()
        {
            // A limit of zero or less means no limit; with a limit of 2, no revive is offered once
            // revivesCount reaches 2. Distance and a ready rewarded ad are required too.
            var revivesCountEquals = this._contexts.meta.revivesCount.value >= this._reviveConfig.maxRevivesInRound && this._reviveConfig.maxRevivesInRound > 0;
            var position = this._contexts.core.playerEntity.position.value;
            var isDistance = position.x + position.z > this._reviveConfig.distanceTreshold;
            var adReady = this._adService.IsAdReady(AdProvider.AdType.Rewarded);

            return isDistance && !revivesCountEquals && adReady;
        }
    }
}
