/*
 * Currency whose balance is the unique adsWatched value in the meta context. Paying compares that
 * count with the price, lowers it by the price on success and calls exactly one of the two
 * callbacks. AddCurrency does nothing here; the count is raised by AddAdWatchedCurrencySystem.
 */
using System;
using Entitas;
using UnityEngine;
using Zalvevex.Common;
using Zenject;

namespace Zalvevex
{
    [CreateAssetMenu(menuName = "Config/Currencies/AdsCurrency")]
    public class AdCurrencyConfig :  Currency
    {
        [Inject] private Contexts _contexts;

        public override void AddCurrency(int value, Action addCallback = null)
        {
        }

        public override string GetValueFormat()
        {
            return "Watch {0} Ads";
        }

        /// <summary>
        /// Example: with 5 ads watched and a price of 3, the count becomes 2 and succesCallback
        /// runs; a price of 6 leaves it at 5 and runs failedCallback.
        /// </summary>
        public override void TryToPay(int value, Action succesCallback, Action failedCallback)
        {
            if (_contexts.meta.adsWatched.value >= value)
            {
                _contexts.meta.ReplaceAdsWatched(_contexts.meta.adsWatched.value - value);
                succesCallback.Invoke();
                return;
            }
            failedCallback.Invoke();
        }

        /// <summary>
        /// Uses the same inclusive check as TryToPay but changes nothing.
        /// </summary>
        public override bool ValidateOwnedCurrencyAmount(int neededValue)
        {
            if (_contexts.meta.adsWatched.value >= neededValue)
                return true;
            return false;
        }
    }
}
