/*
 * Enemy asset behind the Enemy/Basic menu. After the base setup, Create fills an entity with
 * position, unit scale, tile coordinates, prefab, the enemy and grounded flags, a back-reference
 * to this asset and a rotation speed of 4.
 */
using Entitas;
using UnityEngine;

namespace Zalvevex.Combat
{
    [CreateAssetMenu(menuName = "Enemy/Basic")]
    public class BasicEnemy : Enemy
    {
        public GameObject prefab;

        public override void Create(IEntity entity, Vector3 position, bool forced = false)
        {
            base.Create(entity, position, forced);

            CoreEntity coreEntity = entity as CoreEntity;
            coreEntity.AddPosition(position);
            coreEntity.AddScale(Vector3.one);
            // The int casts truncate toward zero, so x 3.7 and z 2.2 give tile 3, 2.
            coreEntity.AddTileCoords((int) position.x, (int) position.z);
            coreEntity.AddPrefab(prefab);
            coreEntity.isEnemy = true;
            coreEntity.isGrounded = true;
            coreEntity.isCleanedOnTileDestroyed = true;
            coreEntity.AddEnemyType(this);
            coreEntity.AddRotationSpeed(4);
        }
    }
}
