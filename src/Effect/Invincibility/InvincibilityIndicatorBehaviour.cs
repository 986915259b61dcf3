/*
 * UI indicator for invincibility that registers as the invincibility view on Awake and hides on
 * Start. While shown, it replaces a default view, fills an image by kills left over the starting
 * count, and blinks the image near the end.
 */
using DG.Tweening;
using Entitas;
using Zalvevex.Common;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace Zalvevex.Effect.Invincibility
{
    public class InvincibilityIndicatorBehaviour:MonoBehaviour,IInvincibilityView
    {
        [Inject] 
        protected readonly Contexts _contexts;
        
        public Image fillImage;
        
        public GameObject defaultView;

        private int _startingValue;
        
        private Tweener _blinkTween;
        
        private int _dangerBlinkDuration;
        
        public float dangerBlinkRelativeDuration = 0.2f;

        void Awake()
        {
            var entity = _contexts.core.CreateEntity();
            
            entity.AddInvincibilityView(this);

            // Built once and paused: it fades the image alpha to 0 over 0.15 seconds and back,
            // looping forever, so it can be restarted or rewound later.
            _blinkTween = fillImage
                .DOFade(0f, 0.15f) //BLINK
                .SetLoops(-1, LoopType.Yoyo)
                .Pause();
        }

        private void Start()
        {
            RemoveIndicator();
        }

        public void SetIndicator(int newDuration)
        {
            _startingValue = newDuration;
            // The danger threshold is truncated, so with 0.2 and 12 kills, 2.4 gives 2.
            _dangerBlinkDuration = (int) (dangerBlinkRelativeDuration * newDuration);
            
            ResetBlinking();
            
            gameObject.SetActive(true);
            defaultView.SetActive(false);
        }

        private void ResetBlinking()
        {
            _blinkTween.Rewind(true);
        }

        public void UpdateIndicator(int cyclesLeft)
        {
            if(cyclesLeft <= 0){
                RemoveIndicator();
            } else {
                fillImage.fillAmount = (float) cyclesLeft / _startingValue;
            }
            
            // Blinking starts only when the count equals the threshold exactly.
            if (cyclesLeft == _dangerBlinkDuration)
            {
                StartBlinking();
            }
        }

        private void StartBlinking()
        {
            _blinkTween.Restart(true);
        }
        
        private void RemoveIndicator()
        {
            // Restores the default view before hiding this one.
            defaultView.SetActive(true);
            gameObject.SetActive(false);
        }
    }
}
