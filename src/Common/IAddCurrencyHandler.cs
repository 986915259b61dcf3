using System;

namespace Zalvevex.Common
{
    /// <summary>
    /// Counterpart of ICurrencyPaymentHandler: gives the player an amount of the currency.
    /// </summary>
    public interface IAddCurrencyHandler
    {
        void AddCurrency(int value, Action addCallback = null);
    }
}
