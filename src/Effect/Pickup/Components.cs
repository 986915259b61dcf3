/*
 * Pickup components: a flag, the pickup's config asset, a collision event pairing two actors, and
 * Picked, which records the entity that took the pickup.
 */
using Entitas;

namespace Zalvevex.Effect.Pickup
{
    [Core]
    public class PickedComponent:IComponent
    {
        public CoreEntity owner;
    }
    
    public class PickupCollisionComponent:IComponent
    {
        public IActor pickupActor;
        public IActor target;
    }
    
    [Core]
    public class PickupComponent:IComponent
    {
        
    }
    
    [Core]
    public class PickupConfigComponent:IComponent
    {
        public Pickup configObject;
    }
}
