/*
 * Base for trigger scripts. Awake caches the IActor on this object or a parent; subclasses
 * overriding Awake must call the base version.
 */
using UnityEngine;
using Zenject;

namespace Zalvevex {
	public abstract class TriggerBehaviour : MonoBehaviour {
		protected IActor _actor;

		[Inject]
		protected readonly Contexts _contexts;

		protected virtual void Awake() {
			_actor = GetComponentInParent<IActor>();
		}

		protected abstract void OnTriggerEnter(Collider other);
	}
}
