/*
 * Fades a canvas group linearly over duration, in or out depending on isIn. Initialize does
 * nothing, so Animate can be called directly. Each call first snaps alpha to the start value (0 or
 * 1) and then tweens on unscaled time, so the fade still plays while the game is paused.
 */
using DG.Tweening;
using UnityEngine;

namespace Zalvevex.Common.GUI
{
	[CreateAssetMenu(menuName = "Canvas Group Animation/Fade")]
    public class CanvasGroupFadeAnimation : CanvasGroupAnimation
    {
        public float duration;
        public bool isIn;

		public override void Initialize(CanvasGroup canvasGroup)
        {

        }

		public override void Animate(CanvasGroup canvasGroup)
        {
            if (isIn)
            {
                FadeIn(canvasGroup);
            }
            else
            {
                FadeOut(canvasGroup);    
            }
		}

		private void FadeIn(CanvasGroup canvasGroup)
        {
            if (canvasGroup.alpha > 0)
            {
                canvasGroup.alpha = 0;    
            }
            canvasGroup.DOFade(1.0f, duration).SetEase(Ease.Linear).SetUpdate(true);
        }
        
		private void FadeOut(CanvasGroup canvasGroup)
        {
            canvasGroup.alpha = 1.0f;
            canvasGroup.DOFade(0.0f, duration).SetEase(Ease.Linear).SetUpdate(true);
        }
	}    
}
