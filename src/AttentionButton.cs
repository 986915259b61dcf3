/*
 * Builds one endlessly looping attention animation on the attached UI graphic when the component
 * wakes. Callers then start it with On and stop it with Off. The inspector mode decides whether
 * the graphic pulses in scale or hops in place. The sequence ignores time scale, so it keeps
 * running while the game is paused.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Zalvevex.Sound;
using Zenject;

namespace Zalvevex
{
    [RequireComponent(typeof(Graphic))]
    public class AttentionButton : MonoBehaviour
    {
        public enum AnimationType
        {
            Punch,
            Jump
        }

        private Graphic _graphic;
        private Sequence _sequence;
        public AnimationType HowShouldAnimate;
        public AudioClip Sound;
        
        [Inject] public SfxService _sfxService;
        
        [Header("Puch mode options")]
        public float punchSize = 0.1f;
        public float punchDuration = 0.5f;
        public int punchVibrato = 5;
        public float punchElasticity = 0.2f;

        [Header("Jump mode options")]
        public float jumpPower = 10;
        public int numJumps = 3;
        public float jumpDuration = 1.5f;
        public float interval = 3;

        void Awake()
        {
            _graphic = GetComponent<Graphic>();
            // Setup runs only in Awake, so HowShouldAnimate and the tuning fields must be set
            // before the object wakes; later changes do not rebuild the sequence.
            TweenSetup();
        }

        private void TweenSetup()
        {
            switch (HowShouldAnimate)
            {
                case AnimationType.Punch:
                    _sequence = DOTween.Sequence()
                        .Append(_graphic.transform.DOPunchScale(new Vector3(punchSize, punchSize, punchSize), punchDuration, punchVibrato, punchElasticity))
                        .SetUpdate(true)
                        .SetLoops(-1, LoopType.Yoyo);
                    break;
                case AnimationType.Jump:
                    // The jump target is the current local position, so the graphic lands where it
                    // started; the appended interval rests between bursts before Restart repeats
                    // the whole hop.
                    _sequence = _graphic.transform.DOLocalJump(transform.localPosition, jumpPower, numJumps, jumpDuration)
                        .AppendInterval(interval)
                        .SetUpdate(true)
                        .SetLoops(-1, LoopType.Restart);
                    break;
            }
        }

        public void On()
        {
            _sequence.Play();
        }

        public void Off()
        {
            // Rewinding after the pause returns the graphic to its starting scale or position
            // instead of leaving it frozen mid-animation.
            _sequence.Pause().Rewind();
        }

        private void PlaySound()
        {
            _sfxService.PlayClip(Sound);
        }
    }
}
