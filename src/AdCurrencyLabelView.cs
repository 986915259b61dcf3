/*
 * Shows the watched-ads count in a TextMeshPro label. During injection it registers itself as an
 * AdsWatched listener on a new meta entity, so the generated event code calls OnAdsWatched with
 * each new value.
 */
using TMPro;
using UnityEngine;
using Zenject;


namespace Zalvevex
{
    [RequireComponent(typeof(TextMeshProUGUI))]
    public class AdCurrencyLabelView : MonoBehaviour, IAdsWatchedListener
    {
        private TextMeshProUGUI _label;

        [Inject]
        private void Init(Contexts contexts)
        {
            _label = GetComponent<TextMeshProUGUI>();
            contexts.meta.CreateEntity().AddAdsWatchedListener(this);
        }

        public void OnAdsWatched(MetaEntity entity, int value)
        {
            UpdateLabel(value);
        }

        private void UpdateLabel(int value)
        {
            _label.SetText(value.ToString());
        }
    }
}
