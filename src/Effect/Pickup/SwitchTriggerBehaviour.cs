/*
 * Pressure-plate trigger. On the first entry it creates a core entity with a switch collision for
 * this actor, plays a sound and starts the plate tween. Further entries are ignored until
 * OnTriggerExit or OnDisable clears the triggered flag, so overlapping colliders cannot fire it
 * repeatedly.
 */
using DG.Tweening;
using Zalvevex.Sound;
using UnityEngine;
using Zenject;

namespace Zalvevex.Effect.Pickup {
	public class SwitchTriggerBehaviour : TriggerBehaviour {
		[Inject]
		readonly SfxService _sfxService;

		public Transform triggerTransform;
		public AudioClip triggerSound;

		bool triggered;

		DG.Tweening.Tween _tween;

		protected override void Awake() {
			base.Awake();
			// Built once in Awake: a relative 0.1 unit local drop over 0.2 seconds, kept alive and
			// paused so it can be replayed and rewound.
			_tween = triggerTransform.DOLocalMoveY(-.1f, .2f).SetRelative(true).SetAutoKill(false).Pause();
		}

		protected override void OnTriggerEnter(Collider other) {
			if (!triggered) {
				triggered = true;
				var collisionEntity = _contexts.core.CreateEntity();
				collisionEntity.AddSwitchCollision(_actor);
				PlaySound();
				PlayTween();
			}
		}

		protected void OnTriggerExit(Collider other) {
			triggered = false;
		}

		void PlayTween() {
			_tween.Play();
		}

		void PlaySound() {
			_sfxService.PlayClip(triggerSound);
		}

		/// <summary>
		/// Rewinds and releases so the plate is back up and pressable when the object is reused.
		/// </summary>
		void OnDisable() {
			triggered = false;
			if (_tween != null) {
				_tween.Rewind();
			}
		}
	}
}
