/*
 * Keeps a UI toggle and its localized on/off label matched to the music setting held by the
 * injected sounds service. Start copies the setting into the toggle and a local flag, then listens
 * for toggle and language changes. Both kinds of change rebuild the label, and toggle changes also
 * write the setting back to the service.
 */
using UnityEngine;
using UnityEngine.UI;
using Zalvevex.Common;
using Zenject;

namespace Zalvevex.GUI
{
    public class MusicToggle : MonoBehaviour
    {
        private const string ON = "on";
        private const string OFF = "off";


        public TMPro.TextMeshProUGUI label;
        private Toggle _toggle;
        private bool _isEnabled;

        [Inject]
        readonly SoundsService _sounds;

        [Inject]
        readonly LocalizationService _localization;


        void Start()
        {
            _toggle = GetComponent<Toggle>();

            _toggle.isOn = _sounds.MusicIsEnabled;
            _isEnabled = _sounds.MusicIsEnabled;
            // The flag must be set before this call, since SetLabel picks the "on" or "off" key
            // from it.
            SetLabel();
            _toggle.onValueChanged.AddListener(ValueChanged);
            // Reloads the label whenever the language changes; this handler is removed on destroy.
            _localization.OnLanguageChange += SetLabel;
        }

        void OnDestroy()
        {
            if (_localization != null)
                _localization.OnLanguageChange -= SetLabel;
        }

        private void ValueChanged(bool isEnabled)
        {
            _isEnabled = isEnabled;
            SetLabel();
            _sounds.MusicIsEnabled = isEnabled;
        }

        private void SetLabel()
        {
            var locKey = _isEnabled ? ON : OFF;
            label.text = _localization.GetLocalizedText(locKey);
        }
    }
}
