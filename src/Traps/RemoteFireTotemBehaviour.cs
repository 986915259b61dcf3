/*
 * Trap behaviour that switches a fire effect on or off as one unit. It sets the child animator's
 * isShooting flag, emission on every listed particle system and the active state of the collider
 * object. It starts disabled, because Awake calls Disable.
 */
using Entitas.CodeGeneration.Attributes;
using UnityEngine;

namespace Zalvevex.Traps {
	public class RemoteFireTotemBehaviour : MonoBehaviour, ITrapBehaviour {
		public GameObject colliderCache;
		public ParticleSystem[] particleSystems;

		Animator _animator;

		void Awake() {
			_animator = GetComponentInChildren<Animator>(true);
			Disable();
		}

		public void Enable() {
			if (_animator) {
				_animator.SetBool("isShooting", true);
			}

			foreach (var system in particleSystems) {
				var em = system.emission;
				em.enabled = true;
			}

			colliderCache.SetActive(true);
		}

		public void Disable() {
			if (_animator) {
				_animator.SetBool("isShooting", false);
			}

			foreach (var system in particleSystems) {
				var em = system.emission;
				em.enabled = false;
			}

			colliderCache.SetActive(false);
		}

		public void Alert() {

		}
	}
}
