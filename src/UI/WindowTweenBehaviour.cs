/*
 * Scales this object up from zero with an overshooting ease each time the nearest parent
 * ModalWindow opens. The tween is built once in Awake, kept paused and restarted on every Opened
 * event.
 */
using DG.Tweening;
using Zalvevex.Common.GUI;
using UnityEngine;

namespace Zalvevex.UI
{
    public class WindowTweenBehaviour : UIEffectBehaviour
    {
        private float Duration = 0.4f;

        private ModalWindow _window;
        private Tweener _inTween;
        private Transform _transformCached;

        protected void Awake()
        {
            _transformCached = transform;

            FindFirstParentPanel();

            _window.Opened.Add(Window_Opened);

            SetupTweens();
        }

        private void FindFirstParentPanel()
        {
            _window = GetComponentInParent<ModalWindow>();
        }

        private void SetupTweens()
        {
            // SetUpdate(true) runs the tween on unscaled time, so it still plays while timeScale
            // is 0.
            _inTween = _transformCached.DOScale(0, Duration).From().SetEase(Ease.OutBack).SetAutoKill(false).SetUpdate(true).Pause();
        }

        private void Window_Opened()
        {
            _inTween.Restart(true);
        }
    }
}
