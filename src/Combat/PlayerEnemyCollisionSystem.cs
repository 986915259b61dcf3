/*
 * Turns the collision entities made by EnemyTriggerBehaviour into damage entities. Each collision
 * is flagged for destruction and its enemy actor is looked up. If that enemy is still live, a
 * damage entity is created for ApplyDamageSystem to handle. The direction of the damage depends on
 * colour alignment and on whether the other actor is the player.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

namespace Zalvevex.Combat
{
    public class PlayerEnemyCollisionSystem : ReactiveSystem<CoreEntity>
    {
        private readonly Contexts _contexts;
        
        public PlayerEnemyCollisionSystem(Contexts contexts) : base(contexts.core)
        {
            _contexts = contexts;
        }
    
        protected override ICollector<CoreEntity> GetTrigger(IContext<CoreEntity> context)
        {
            return context.CreateCollector(CoreMatcher.EnemyCollision);
        }
    
        protected override bool Filter(CoreEntity entity)
        {
            return entity.hasEnemyCollision;
        }

        protected override void Execute(List<CoreEntity> entities)
        {
            CoreEntity player = _contexts.core.playerEntity;

            foreach (CoreEntity collisionEntity in entities)
            {
                ProcessCollisionEntity(player, collisionEntity);
            }
        }

        private void ProcessCollisionEntity(CoreEntity playerEntity, CoreEntity collisionEntity)
        {
            // Flagged first, so the collision is consumed even when the checks below return early.
            collisionEntity.flagDestroy = true;
            CoreEntity enemyEntity = _contexts.core.GetEntityWithActor(collisionEntity.enemyCollision.enemyActor);

            // Stops when no entity has that actor, or the enemy is disabled, flagged for
            // destruction or already killed.
            if (enemyEntity == null || !enemyEntity.isEnabled || enemyEntity.flagDestroy || enemyEntity.hasKilled)
            {
                return;
            }
            
            // Same alignment, or a non-player other actor, builds damage with the player then the
            // enemy as arguments. Otherwise the order flips and the enemy's damage type is
            // attached, which ApplyDamageSystem carries into Killed.
            if (enemyEntity.colorAlignment.value == playerEntity.colorAlignment.value || 
                collisionEntity.enemyCollision.otherActor != playerEntity.actor.instance)
            {
                _contexts.core.CreateEntity().AddDamage(playerEntity, enemyEntity);
            }
            else
            {
                CoreEntity damageEntity = _contexts.core.CreateEntity();
                damageEntity.AddDamage(enemyEntity, playerEntity);

                if (enemyEntity.hasDamageType)
                {
                    damageEntity.AddDamageType(enemyEntity.damageType.value);
                }
            }
        }
    }
}
