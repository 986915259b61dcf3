/*
 * Boulder trap. Alert restarts a paused shake tween on its graphics, and Enable pauses it. When
 * launched, the boulder spins through its RotateBehaviour at a rate tied to velocity and registers
 * that rotator as its core entity's velocity-based tween.
 */
using DG.Tweening;
using UnityEngine;
using Zenject;

namespace Zalvevex.Traps {
	public class BoulderBehaviour : MonoBehaviour, ITrapBehaviour, IProjectileBehaviour {
		public Transform graphics;

		Tweener _tween;

		[Inject]
		readonly Common.ComponentCache _componentCache;
		[Inject]
		readonly Contexts _contexts;

		void Awake() {
			_tween = graphics.DOShakePosition(.5f, new Vector3(.04f, 0, .04f), 10, 90, false, true).SetAutoKill(false).Pause();
		}

		public void Disable() {
		}

		public void Enable() {
			_tween.Pause();
		}

		public void Alert() {
			_tween.Restart();
		}

		public void StartProjectile(Vector3 direction, float velocity) {
			var rotBehaviour = _componentCache.GetComponent<RotateBehaviour>(gameObject);
			// The axis (dir.z, 0, -dir.x) lies in the ground plane at right angles to travel:
			// moving along +x gives the axis (0, 0, -1). The rate is 360·v/π, so a velocity of 2
			// gives about 229.
			rotBehaviour.ChangeRotation(new Vector3(direction.z, 0, -direction.x), 360 * velocity / Mathf.PI, play: true);
			rotBehaviour.SetBaseSpeed(velocity);

			_contexts.core.GetEntityWithActor(_componentCache.GetComponent<Actor.ActorBehaviour>(gameObject)).ReplaceVelocityBasedTween(rotBehaviour);
		}
	}
}
