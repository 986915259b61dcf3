/*
 * Currency whose balance is the unique meta level value. Paying checks the level against the price
 * and calls exactly one callback without spending anything. AddCurrency does nothing, and the
 * format string is looked up under StageCurrencyFormat.
 */
using System;
using UnityEngine;
using Zalvevex.Common;
using Zenject;

namespace Zalvevex
{
    [CreateAssetMenu(menuName = "Config/Currencies/StageCurrency")]
    public class StageCurrencyConfig: Currency
    {
        [Inject] private readonly Contexts _contexts;

        [Inject] private readonly LocalizationService _locService;

        private const string ValueFormatCode = "StageCurrencyFormat";
        
        public override void AddCurrency(int value, Action addCallback = null) 
        {
            
        }
        
        public override string GetValueFormat()
        {
            return _locService.GetLocalizedText(ValueFormatCode);
        }

        public override void TryToPay(int value, Action succesCallback, Action failedCallback)
        {
            if (ValidateOwnedCurrencyAmount(value))
            {
                succesCallback.Invoke();
            }
            else
            {
                failedCallback.Invoke();   
            }
        }

        public override bool ValidateOwnedCurrencyAmount(int neededValue)
        {
            // Example: at level 4 a price of 4 is accepted because the comparison is inclusive,
            // and a price of 5 is refused.
            return _contexts.meta.level.value >= neededValue;
        }
    }
}
