/*
 * Currency whose balance is the best score stored on the meta round entity. Paying only checks
 * that the best score reaches the price and then calls the matching callback. Nothing is deducted,
 * so the same score can pay more than once, and AddCurrency does nothing. The display format is
 * looked up in the localization service under HighscoreCurrencyFormat.
 */
using System;
using UnityEngine;
using Zalvevex.Common;
using Zenject;

namespace Zalvevex
{
    [CreateAssetMenu(menuName = "Config/Currencies/HighscoreCurrency")]
    public class HighscoreCurrencyConfig: Currency
    {
        [Inject] private readonly Contexts _contexts;

        [Inject] private readonly LocalizationService _locService;

        private const string ValueFormatCode = "HighscoreCurrencyFormat";
        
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
            // Example: a best score of 1200 pays a price of 1000 but not a price of 1500.
            return _contexts.meta.roundEntity.bestScore.value >= neededValue;
        }
    }
}
