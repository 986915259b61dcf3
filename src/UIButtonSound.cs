/*
 * Plays a click sound through the injected SfxService when this object is clicked and its Button
 * or Toggle is interactable.
 */
using Zalvevex.Sound;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Zenject;

namespace Zalvevex
{
    public class UIButtonSound : MonoBehaviour, IPointerClickHandler
    {
        public AudioClip clip;

        private Button _button;
        private Toggle _toggle;
        private CanvasGroup _canvasGroup;

        [Inject] private readonly SfxService _uiSound;

        private void Awake()
        {
            _button = GetComponent<Button>();
            _toggle = GetComponent<Toggle>();
            _canvasGroup = GetComponentInParent<CanvasGroup>();
        }

        public void PlaySound()
        {
            if (_uiSound != null)
                _uiSound.PlayClip(clip);
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            // A Button only needs its own interactable flag. A Toggle also needs any parent
            // CanvasGroup to be interactable. If neither component is present, no sound plays.
            if ((_button != null && _button.interactable) || (_toggle != null && _toggle.interactable && (_canvasGroup == null || _canvasGroup.interactable)))
            {
                PlaySound();
            }
        }
    }
}
