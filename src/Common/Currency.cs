/*
 * Abstract currency asset: it checks whether enough is owned, pays with success or failure
 * callbacks, adds amounts and formats values.
 */
using UnityEngine;

namespace Zalvevex.Common
{
    public abstract class Currency : ScriptableObject, ICurrencyPaymentHandler, IAddCurrencyHandler
    {
        public abstract bool ValidateOwnedCurrencyAmount(int neededValue);

        public abstract void TryToPay(int value, System.Action succesCallback, System.Action failedCallback);

        public abstract void AddCurrency(int value, System.Action addCallback = null);

        /// <summary>
        /// Price passes this to string.Format with the amount as argument {0}.
        /// </summary>
        public abstract string GetValueFormat();
    }
}
