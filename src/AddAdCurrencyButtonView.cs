/*
 * During Zenject injection it wires its Button's click to AdCurrencyService.AddCurrency, so each
 * click asks for a rewarded ad. The watched-ads count rises only later, and only if the ad
 * finishes.
 */
using UnityEngine;
using UnityEngine.UI;
using Zenject;


namespace Zalvevex
{
    [RequireComponent(typeof(Button))]
    public class AddAdCurrencyButtonView : MonoBehaviour
    {
        private Button _button;
        private AdCurrencyService _adCurrencyService;
        
        [Inject]
        private void Init(Contexts contexts,AdCurrencyService adCurrencyService)
        {
            _adCurrencyService = adCurrencyService;
            _button = GetComponent<Button>();
            _button.onClick.AddListener(OnClick);
        }

        private void OnClick()
        {
            _adCurrencyService.AddCurrency();
        }
    }
}
