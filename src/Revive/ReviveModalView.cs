/*
 * Controls the revive modal: it registers itself as the UI context's unique ReviveModalView,
 * briefly blocks input after the window opens, draws the countdown fill and toggles the ad revive
 * button. Refresh and SetReviveForAdPossible are called from outside this class through the
 * registered view.
 */
using DG.Tweening;
using Entitas;
using Zalvevex.Common;
using Zalvevex.Common.GUI;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace Zalvevex.Revive
{
    public class ReviveModalView : MonoBehaviour, IView
    {
        [Inject] readonly Contexts _contexts;

        [Inject] readonly ReviveConfig _reviveConfig;

        [Inject] readonly LocalizationService _localizationService;

        [Inject(Id = "unaffordable")] readonly Color _unaffordableColor;

        public Image countdown;

        ReviveAdRequestButton _reviveForAdButton;
        CanvasGroup _canvasGroup;

        void Awake()
        {
            _contexts.ui.ReplaceReviveModalView(this);
            _reviveForAdButton = GetComponentInChildren<ReviveAdRequestButton>();

            GetComponent<Window>().Opened.Add(OnReviveModalOpened);
            _canvasGroup = GetComponent<CanvasGroup>();
        }

        public void OnReviveModalOpened()
        {
            // When inputLockTime is positive, the CanvasGroup stays non-interactive until
            // UnlockInput runs after that many seconds; zero or less leaves input enabled.
            if (_reviveConfig.inputLockTime > 0)
            {
                _canvasGroup.interactable = false;
                Invoke(nameof(UnlockInput), _reviveConfig.inputLockTime);
            }
        }

        void UnlockInput()
        {
            _canvasGroup.interactable = true;
        }


        void SetAdReviveButtonActive(bool value)
        {
            _reviveForAdButton.gameObject.SetActive(value);
        }


        public void Init()
        {
            string coinReviveMinimumText = _localizationService.GetLocalizedText("coin_revive_button_text");
        }

        public void Refresh()
        {
            // Fraction of the display duration left: 3 seconds of 5 gives a fill of 0.6.
            float time = _contexts.meta.reviveCountdown.timeLeft / _reviveConfig.modalDisplayDuration;
            countdown.fillAmount = time;
        }


        public void SetReviveForAdPossible(bool isPossible)
        {
            SetAdReviveButtonActive(isPossible);
        }
    }
}
