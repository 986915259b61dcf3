/*
 * Moves the object's local Y from its starting value to Height and back in an endless loop, taking
 * Velocity seconds each way. The tween is built once and is paused or resumed along with the
 * component.
 */
using DG.Tweening;
using UnityEngine;

namespace Zalvevex.Inventory.Currency
{
    public class BounceBehaviour : MonoBehaviour
    {
        private Tweener _bounceTweener;
    
        public float Velocity = 0.2f;
        public float Height = 5;
    
        void Awake()
        {
            _bounceTweener = transform.DOLocalMoveY(Height, Velocity).SetLoops(-1, LoopType.Yoyo).SetEase(Ease.Linear);
        }

        void OnEnable()
        {
            _bounceTweener.Play();
        }
    
        void OnDisable()
        {
            _bounceTweener.Pause();
        }
    }
}
