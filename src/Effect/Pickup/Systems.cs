using System.Collections.Generic;
using Entitas;

namespace Zalvevex.Effect.Pickup
{

    /// <summary>
    /// Elimina el pickup al ser recogido
    /// El pickup se marca como recogido en 'PickupCollisionSystem': al colisionar el entity de colision marca el origen como recogido por el target
    /// </summary>
    public class PickPickupSystem:ReactiveSystem<CoreEntity>
    {
        /// <summary>
        /// Destroys each pickup once it has been marked as picked.
        /// </summary>
        public PickPickupSystem(Contexts contexts) : base(contexts.core)
        {
        }

        protected override ICollector<CoreEntity> GetTrigger(IContext<CoreEntity> context)
        {
            return context.CreateCollector(CoreMatcher.AllOf(CoreMatcher.Pickup, CoreMatcher.Picked));
        }

        protected override bool Filter(CoreEntity entity)
        {
            return entity.isPickup && entity.hasPicked;
        }

        protected override void Execute(List<CoreEntity> entities)
        {
            foreach (var pickup in entities)
            {
                pickup.flagDestroy = true;
            }
        }
    }
    
    /// <summary>
    /// Busca la Entity que tiene la PickupCollision y se la marca como recogida
    /// </summary>
    public class PickupCollisionSystem : ReactiveSystem<CoreEntity>
    {
        /// <summary>
        /// Turns a collision entity into a picked mark on the pickup.
        /// </summary>
        private readonly Contexts _contexts;

        public PickupCollisionSystem(Contexts contexts) : base(contexts.core)
        {
            _contexts = contexts;
        }

        protected override ICollector<CoreEntity> GetTrigger(IContext<CoreEntity> context)
        {
            return context.CreateCollector(CoreMatcher.PickupCollision);
        }

        protected override bool Filter(CoreEntity entity)
        {
            return entity.hasPickupCollision;
        }

        protected override void Execute(List<CoreEntity> entities)
        {
            foreach (var e in entities)
            {
                ProcessCollisionEntity(e);
            }
        }

        private void ProcessCollisionEntity(CoreEntity collisionEntity)
        {
            // The collision entity is always destroyed, even when the pickup is no longer valid.
            collisionEntity.flagDestroy = true;

            CoreEntity pickupEntity = _contexts.core.GetEntityWithActor(collisionEntity.pickupCollision.pickupActor);
            
            CoreEntity target = _contexts.core.GetEntityWithActor(collisionEntity.pickupCollision.target);
            
            // Pickups that are missing, disabled, already being destroyed or already picked, as by
            // two collisions in one frame, cannot be picked, so a pickup is never taken twice.
            if(pickupEntity == null || !pickupEntity.isEnabled || pickupEntity.flagDestroy || pickupEntity.hasPicked)
                return;

            pickupEntity.AddPicked(target);
        }
    }
}
