/*
 * Pairs a currency with an amount and forwards payment, affordability checks and display
 * formatting to that currency.
 */
using UnityEngine;
using System;

namespace Zalvevex.Common
{
    [Serializable]
    public class Price
    {
        public Currency currency;
        public int value;

        public void TryToPay(Action succesCallback, Action failedCallback)
        {
            currency.TryToPay(value, succesCallback, failedCallback);
        }

        public string GetPriceString()
        {
            return string.Format(currency.GetValueFormat(), value);
        }

        public string GetPriceString(bool isAffordable, Color unaffordableColor)
        {
            // Wraps the formatted amount in a rich-text color tag: white when affordable,
            // otherwise the given color. ToHtmlStringRGB gives six hex digits without '#', for
            // example red yields "<color=#FF0000>".
            return string.Format("<color=#{0}>{1}</color>", (isAffordable ? ColorUtility.ToHtmlStringRGB(Color.white) :
                                                                             ColorUtility.ToHtmlStringRGB(unaffordableColor)), string.Format(currency.GetValueFormat(), value));
        }

        public bool IsAffordable()
        {
            return currency.ValidateOwnedCurrencyAmount(value);
        }
    }
}
