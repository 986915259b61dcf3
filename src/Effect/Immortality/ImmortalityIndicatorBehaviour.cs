/*
 * UI indicator that registers itself on Awake as an immortality view entity and starts hidden.
 * Once shown, it fills an image by the time left relative to the duration given to SetIndicator.
 */
using Entitas;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace Zalvevex.Effect.Immortality
{
    public class ImmortalityIndicatorBehaviour : MonoBehaviour, IIndicatorView
    {
        [Inject] 
        protected readonly Contexts _contexts;

        public Image _fillImage;

        private float _startingValue;

        void Awake()
        {
            var entity = _contexts.core.CreateEntity();
            
            entity.AddImmortalityView(this);
            
            RemoveIndicator();
        }

        public void SetIndicator(float newDuration)
        {
            _startingValue = newDuration;
            gameObject.SetActive(true);
        }

        public void UpdateIndicator(float timeLeft)
        {
            // Fill is the remaining fraction, so 2 left of 8 gives 0.25.
            _fillImage.fillAmount = timeLeft / _startingValue;
        }

        public void RemoveIndicator()
        {
            gameObject.SetActive(false);
        }
    }
}
