/*
 * Turns a physics trigger hit into a PickupCollision request entity in the core context, pairing
 * this object's actor with the IActor found on the colliding object.
 */
using Zalvevex.Common;
using UnityEngine;
using Zenject;

namespace Zalvevex.Effect.Pickup
{
    public class PickupTriggerBehaviour : TriggerBehaviour
    {
        [Inject]
        private readonly ComponentCache _componentCache;
    
        protected override void OnTriggerEnter(Collider other)
        {
            var pickupCollisionRequest = _contexts.core.CreateEntity();
            pickupCollisionRequest.AddPickupCollision(_actor, _componentCache.GetComponent<IActor>(other.gameObject));
        }
    }
}
