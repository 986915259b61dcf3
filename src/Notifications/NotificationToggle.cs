/*
 * UI toggle that shows and edits the notification choice held in the meta context, with a
 * localized on or off label. It refreshes from the context at start, when its parent Window opens
 * and when the language changes. User changes are written back through ReplaceNotificationState.
 */
using Zalvevex.Common;
using Zalvevex.Common.GUI;
using TMPro;
using UnityEngine;
using Zenject;

namespace Zalvevex.Notifications
{
    public class NotificationToggle : MonoBehaviour
    {
        private const string ON = "on";
        private const string OFF = "off";

        public TextMeshProUGUI label;

        private UnityEngine.UI.Toggle _toggle;

        [Inject]
        private readonly LocalizationService _localization;
        [Inject]
        private readonly Contexts _contexts;

        /// <summary>
        /// Needs a Toggle on this GameObject and a Window above it; the GetComponent results are
        /// used without null checks.
        /// </summary>
        private void Start()
        {
            GetComponentInParent<Window>().Opened.Add(Refresh);
            _toggle = GetComponent<UnityEngine.UI.Toggle>();
            _toggle.onValueChanged.AddListener(ValueChanged);
            Refresh ();

            // Re-localizes the label on a language change; this handler is unsubscribed on destroy.
            _localization.OnLanguageChange += Refresh;
        }

        private void OnDestroy()
        {
            _localization.OnLanguageChange -= Refresh;
        }

        private void Refresh()
        {
            // Setting isOn to a different value raises onValueChanged, so ValueChanged runs and
            // replaces the state with the value just read.
            _toggle.isOn = _contexts.meta.notificationState.notificationsEnabled;
            SetLabel (_contexts.meta.notificationState.notificationsEnabled);
        }

        private void ValueChanged(bool isEnabled)
        {
            SetLabel (isEnabled);
            _contexts.meta.ReplaceNotificationState(isEnabled);
        }

        private void SetLabel(bool isEnabled)
        {
            // Keys are "on" and "off" in the localization table.
            string key = isEnabled ? ON : OFF;
            label.text = _localization.GetLocalizedText(key);
        }
    }
}
