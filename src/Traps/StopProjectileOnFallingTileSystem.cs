/*
 * Halts grounded projectiles at tile edges. Whenever a projectile's grounding, tile coordinates,
 * direction or velocity changes, it compares the tile under the projectile with the next tile
 * along its movement direction. It removes acceleration and zeroes velocity when the projectile
 * sits near the tile centre in either of two cases. One is a fall or drown tile whose damage type
 * differs from the next tile's. The other is a falling tile whose neighbour is more than 0.35
 * higher than the projectile.
 */
using System.Collections.Generic;
using Entitas;
using Zalvevex.Board;
using Zalvevex.Combat;
using UnityEngine;
using Zenject;

namespace Zalvevex.Traps {
	public class StopProjectileOnFallingTileSystem : ReactiveSystem<CoreEntity> {
		[Inject]
		readonly TrapPositionIndex _trapIndex;
		[Inject]
		readonly EnemyPositionIndex _enemyIndex;
		[Inject]
		readonly TilePositionIndex _tilesIndex;
		[Inject]
		readonly Common.ComponentCache _componentCache;
		[Inject]
		readonly DamageTypeConfig _damageTypeConfig;

		public StopProjectileOnFallingTileSystem(Contexts contexts) : base(contexts.core) {
		}

		protected override ICollector<CoreEntity> GetTrigger(IContext<CoreEntity> context) {
			return context.CreateCollector(CoreMatcher.AllOf(CoreMatcher.Projectile, CoreMatcher.Grounded, CoreMatcher.TileCoords, CoreMatcher.MovementDirection, CoreMatcher.Velocity));
		}

		protected override bool Filter(CoreEntity entity) {
			// Velocity is part of the trigger but not rechecked here; StopProjectile tests it
			// itself.
			return entity.hasProjectile && entity.isGrounded && entity.hasTileCoords && entity.hasMovementDirection;
		}

		protected override void Execute(List<CoreEntity> entities) {
			foreach (var entity in entities) {
				if (ShouldProjectileStop(entity)) {
					StopProjectile(entity);
				}
			}
		}

		bool ShouldProjectileStop(CoreEntity entity) {
			TilesEntity tile = _tilesIndex.Get(entity.tileCoords.x, entity.tileCoords.y);
			// Tile coordinate x maps to world x and coordinate y to world z. A projectile at tile
			// (3,5) moving along (1,0,0) therefore checks tile (4,5).
			TilesEntity neighbor = _tilesIndex.Get(new Vector3(entity.tileCoords.x + entity.movementDirection.value.x, 0,
				entity.tileCoords.y + entity.movementDirection.value.z));
			// Without both tiles, for example at the board edge, the projectile keeps moving.
			if (tile == null || neighbor == null) {
				return false;
			}

			// The centre test allows 0.1 on each axis: at tile (3,5), a position of (3.08, y,
			// 4.95) passes, while (3.2, y, 5) does not.
			return IsNearlyEqual(entity.position.value.x, tile.tileCoords.x)
			       && IsNearlyEqual(entity.position.value.z, tile.tileCoords.y)
			       && (
				       (tile.hasDamageType && (_damageTypeConfig.IsFallDamage(tile.damageType.value) || _damageTypeConfig.IsDrownDamage(tile.damageType.value)) &&
				#pragma warning disable CC0031
				        (!neighbor.hasDamageType || tile.damageType.value != neighbor.damageType.value))
				#pragma warning restore CC0031
				       || (tile.isFalling && neighbor.position.value.y > entity.position.value.y + .35f)
			       );
		}

		bool IsNearlyEqual(float val1, float val2, float epsilon = .1f) {
			return Mathf.Abs(val1 - val2) <= epsilon;
		}

		void StopProjectile(CoreEntity entity) {
			if (entity.hasAcceleration) {
				entity.RemoveAcceleration();
			}

			if (entity.hasVelocity) {
				entity.ReplaceVelocity(0);
			}
		}
	}
}
