/*
 * Checks whether enough currency is owned, and attempts a payment that reports success or failure
 * through callbacks.
 */
using System;

namespace Zalvevex.Common
{
    public interface ICurrencyPaymentHandler
    {
        bool ValidateOwnedCurrencyAmount(int neededValue);
        void TryToPay(int value, Action paymentCallback, Action failedCallback);
    }
}
