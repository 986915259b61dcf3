/*
 * Moves the spike transform between three local heights, base, alert and enabled, with a
 * sine-eased tween lasting one cycle time, playing the up or down sound only during Gameplay.
 */
using DG.Tweening;
using Zalvevex.Sound;
using Zalvevex.Traps;
using UnityEngine;
using Zenject;

namespace Zalvevex.Traps
{
    public class SpikeTrapBehaviour : MonoBehaviour, ITrapBehaviour
    {
        [Inject]
        private readonly CycleTrapService _service;
        
        [Inject] private readonly SfxService _sfxService;
        [Inject] private readonly Contexts _contexts;

        public Transform spikes;
        public float enabledYPos;
        public float alertYPos = -.35f;
        public AudioClip bladesUpSound;
        public AudioClip bladesDownSound;

        /// <summary>
        /// The authored starting height, read in Awake, is where Disable returns the spikes.
        /// </summary>
        private float _baseYPos;

        private void Awake() {
            _baseYPos = spikes.localPosition.y;
        }

        public void Enable() {
            // The exact-equality check skips a call only when the spikes already rest at the
            // target; calls made mid-tween start another tween toward it.
            if (spikes.transform.localPosition.y == enabledYPos) {
                return;
            }
            spikes.DOLocalMoveY(enabledYPos, _service.CycleTime()).SetEase(Ease.InOutSine);
            if (_contexts.meta.gameState.current == GameState.Gameplay) {
                _sfxService.PlayClip(bladesUpSound);
            }
        }

        public void Disable() {
            // Outside Gameplay Disable does nothing at all, neither moving the spikes nor playing
            // a sound.
            if (spikes.transform.localPosition.y == _baseYPos || _contexts.meta.gameState.current != GameState.Gameplay) {
                return;
            }
            spikes.DOLocalMoveY(_baseYPos, _service.CycleTime()).SetEase(Ease.InOutSine);
            if (_contexts.meta.gameState.current == GameState.Gameplay) {
                _sfxService.PlayClip(bladesDownSound);
            }
        }

        public void Alert() {
            if (spikes.transform.localPosition.y == alertYPos) {
                return;
            }
            spikes.DOLocalMoveY(alertYPos, _service.CycleTime()).SetEase(Ease.InOutSine);
        }
    }
}
