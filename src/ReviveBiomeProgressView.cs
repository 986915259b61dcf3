/*
 * Show writes the localized "revive_progress" text into the label, passing 20 as the number
 * TextMeshPro substitutes into its format, and sets the fill image to 0.8 of full.
 */
namespace Zalvevex
{
    using Zalvevex.Board;
    using Zalvevex.Common;
    using TMPro;
    using UnityEngine;
    using UnityEngine.UI;
    using Zenject;

    public class ReviveBiomeProgressView : MonoBehaviour
    {
        public TextMeshProUGUI label;
        public Image fill;

        [Inject]
        private readonly Contexts _contexts;

        [Inject]
        private readonly LocalizationService _localization;

        [Inject]
        private readonly BiomeService _biomeService;

        public void Show()
        {
            this.label.SetText(this._localization.GetLocalizedText("revive_progress"), 20);
            this.fill.fillAmount = 0.8f;
        }
    }
}
