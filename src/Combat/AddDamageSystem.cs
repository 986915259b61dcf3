/*
 * Turns each collision entity that has a target into damage entities, then flags the collision for
 * destruction. A collided tile that is deadly or an always-deadly trap creates damage from the
 * tile to the target and carries over its damage type; a hit projectile is destroyed unless its
 * obstacle effect is Win. A collided enemy creates damage to any target not already killed, and is
 * destroyed itself when the target is a player, a projectile or already carries damage.
 */
using System.Collections.Generic;
using Entitas;
using Zalvevex.Board;
using Zalvevex.Player;

namespace Zalvevex.Combat
{
	public class AddDamageSystem : ReactiveSystem<CoreEntity>
	{
		private readonly Contexts _contexts;

		public AddDamageSystem(Contexts contexts) : base(contexts.core)
		{
			_contexts = contexts;
		}

		protected override ICollector<CoreEntity> GetTrigger(IContext<CoreEntity> context)
		{
			return context.CreateCollector(CoreMatcher.Collision);
		}

		protected override bool Filter(CoreEntity entity)
		{
			return entity.hasCollision;
		}

		protected override void Execute(List<CoreEntity> entities)
		{
			foreach (var entity in entities)
			{
				HandleCollision(entity);
			}
		}

		private void HandleCollision(CoreEntity collisionEntity)
		{
			// Collisions without a target return before the destroy flag is set.
			if (collisionEntity.collision.target == null)
            {
				return;
            }
			
			// Both handlers run for every collision; an object that is neither a tile actor nor an
			// enemy actor yields no damage.
			HandleCollisionWithTile(collisionEntity);
			HandleCollisionWithEnemy(collisionEntity);
			
			collisionEntity.flagDestroy = true;
		}

		private void HandleCollisionWithTile(CoreEntity collisionEntity)
		{
			var tileEntity = _contexts.tiles.GetEntityWithActor(collisionEntity.collision.collidedObject);
			if (tileEntity == null || 
			    !tileEntity.isDeadly && !IsAlwaysDeadlyTileTrap(tileEntity))
			{
				return;
			}

			var entity = _contexts.core.GetEntityWithActor(collisionEntity.collision.target);
			var damageEntity = _contexts.core.CreateEntity();
			
			// The target's core entity may be null here; the damage entity is created regardless.
			damageEntity.AddDamage(tileEntity, entity);
			
			if (tileEntity.hasDamageType)
						{
							damageEntity.AddDamageType(tileEntity.damageType.value);
						}
			if (entity != null && entity.hasProjectile && entity.projectile.config.obstacleCollisionEffect != Traps.ObstacleCollisionEffect.Win)
			{
				entity.flagDestroy = true;
			}
		}
		
		private static bool IsAlwaysDeadlyTileTrap(TilesEntity tileEntity)
		{
			return tileEntity.isTile && tileEntity.hasTrapTile && tileEntity.trapTile.instance.isTileAlwaysDeadly;
		}
		
		private void HandleCollisionWithEnemy(CoreEntity collisionEntity)
		{
			var enemyEntity = _contexts.core.GetEntityWithActor(collisionEntity.collision.collidedObject);
			if (enemyEntity == null)
            {
				return;
            }
			
			var entity = _contexts.core.GetEntityWithActor(collisionEntity.collision.target);
			if (entity != null && entity.hasKilled)
            {
				return;
            }
			var damageEntity = _contexts.core.CreateEntity();
			damageEntity.AddDamage(enemyEntity,entity);
			damageEntity.AddDamageType(enemyEntity.damageType.value);
			
			if (entity != null && (entity.hasDamage || entity.isPlayer || entity.hasProjectile))
			{
				enemyEntity.flagDestroy = true;
			}
		}
	}
}
