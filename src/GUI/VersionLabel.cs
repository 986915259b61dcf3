/*
 * Shows the localized "Version" text formatted with Application.version, and refreshes it on every
 * language change until OnGameRestart unsubscribes the handler.
 */
using System;
using Zalvevex.Common;
using TMPro;
using UnityEngine;
using Zenject;

namespace Zalvevex.GUI
{
    public class VersionLabel : MonoBehaviour, IGameRestart
    {
        private const           string                 Version = "Version";
        private                 TextMeshProUGUI        _text;
        private                 bool                   _initialized;
        [Inject]
        private readonly        LocalizationService    _localization;

        private void Start()
        {
            // Awake calls Start and Unity later calls Start again, so this flag keeps the language
            // handler from being subscribed twice; Refresh still runs on both calls.
            if(!_initialized)
            {
                _text = GetComponent<TextMeshProUGUI>();
                _localization.OnLanguageChange += Refresh;
                _initialized = true;
            }
            Refresh();
        }

        private void Awake() { Start(); }

        public void OnGameRestart()
        {
            if(_localization != null)
            {
                _localization.OnLanguageChange -= Refresh;
            }
        }

        private void Refresh()
        {
            // The localized string is used as the format pattern, so Application.version appears
            // only where that string contains {0}.
            _text.text = String.Format(_localization.GetLocalizedText(Version), Application.version);
        }
    }
}
