/*
 * Turns each trigger entry into a new core entity holding a collision between this object's actor
 * and the entering object's actor.
 */
using UnityEngine;
using Zenject;

namespace Zalvevex {
	public class CollisionTriggerBehaviour : TriggerBehaviour {
		[Inject]
		readonly Common.ComponentCache _componentCache;

		protected override void OnTriggerEnter(Collider other) {
			var entity = _contexts.core.CreateEntity();
			entity.AddCollision(_actor, _componentCache.GetComponent<IActor>(other.gameObject));
		}
	}
}
