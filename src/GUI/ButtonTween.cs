/*
 * Shrinks a button's target to a set scale while it is pressed and grows it back on release,
 * raising matching events for listeners. Presses on a non-interactable button are ignored. One
 * reusable tween is built once, then run forward or backward.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DG.Tweening;

namespace Zalvevex.GUI
{
    [RequireComponent(typeof(Button))]
    public class ButtonTween : MonoBehaviour,
        IPointerDownHandler,
        IPointerUpHandler
    {
        public event Action onPointerDown = () => { };
        public event Action onPointerUp = () => { };

        [Tooltip("if null - then the transform of attached gameobject will be used")] [SerializeField]
        protected RectTransform _target;

        public float scale = .9f;

        private Button _button;
        private RectTransform _transform;
        private DG.Tweening.Tween _tweenDown;

        private void Awake()
        {
            _button = GetComponent<Button>();
            _transform = _target != null ? _target : GetComponent<RectTransform>();

            // Turning auto-kill off keeps the tween for reuse, and starting it paused stops it
            // from playing on load; it runs in unscaled time.
            _tweenDown = _transform.DOScale(scale, 0.15f)
                .SetAutoKill(false)
                .SetUpdate(true)
                .Pause();
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            if (!_button.interactable)
                return;
            _tweenDown.Restart();
            onPointerDown();
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            if (!_button.interactable)
                return;
            // Playing backwards from wherever the press tween stopped returns to the original
            // scale, so a quick tap reverses smoothly.
            _tweenDown.PlayBackwards();
            onPointerUp();
        }
    }
}
