/*
 * Shows a random localized loading tip on a TextMeshPro text and fades it in. Start clears the
 * text and hides it, then ShowRandomTip picks a key and tweens alpha to 1 over 0.2 seconds.
 */
using DG.Tweening;
using Zalvevex.Common;
using TMPro;
using UnityEngine;
using Zenject;

namespace Zalvevex
{
    public class LoadingTip : MonoBehaviour
    {
        private const string TIP = "loading_tip";

        private TextMeshProUGUI _text;
        [Inject] private LocalizationService _localization;

        public int tipCount = 19;

        void Start()
        {
            _text = GetComponent<TextMeshProUGUI>();
            // Starting at alpha 0 gives the fade in ShowRandomTip its starting point.
            _text.alpha = 0;
            _text.text = string.Empty;
            ShowRandomTip();
        }

        public void ShowRandomTip()
        {
            ChangeText();
            DOTween.To(
                    () => _text.alpha,
                    x => _text.alpha = x,
                    1,
                    0.2f)
                .SetEase(Ease.OutSine);
        }

        void ChangeText()
        {
            // Random.Range with ints excludes the upper bound, so tipCount 19 gives keys
            // loading_tip0 through loading_tip18.
            var random = Random.Range(0, tipCount);
            _text.text = _localization.GetLocalizedText(TIP + random);
        }
    }
}
