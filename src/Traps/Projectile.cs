/*
 * Defines the components that link tiles and core entities to projectile data, and the Projectile
 * asset that configures one projectile type. Create stamps a core entity with a random prefab, the
 * config itself and its flags; IsIgnoredDamageType lets callers test a damage type against the
 * config's list.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using Zalvevex.Combat;
using UnityEngine;

namespace Zalvevex.Traps
{
    // ProjectileTrap
    [Tiles]
    public class ProjectileTrapComponent : IComponent
    {
        public ProjectileTrapTile trapTile;
    }

    [Core]
    public class ProjectileComponent : IComponent
    {
        public Projectile config;
    }

    /// <summary>
    /// Carries no data; ProjectileTrapService sets it on projectiles created from a ProjectileTrap
    /// tile.
    /// </summary>
    [Core]
    public class RollingProjectileComponent : IComponent { /*Empty component used as flag*/ }

    [CreateAssetMenu(menuName = "Objects/Projectile")]
    public class Projectile : ScriptableObject
    {
        public GameObject[] prefabs;
        public float acceleration;
        public float velocityFactor;
        public float startDelay;
        public DamageType[] ignoredDamageTypes;
        public ObstacleCollisionEffect obstacleCollisionEffect;
        public bool isGrounded;

        public void Create(CoreEntity entity) {
            entity.AddPrefab(GetPrefab());
            entity.AddProjectile(this);
            entity.isTrap = true;
            entity.isGrounded = isGrounded;
            entity.isCleanedOnTileDestroyed = true;
        }

        public GameObject GetPrefab() {
            // Random.Range with ints excludes the upper bound, so each index from 0 to Length-1 is
            // equally likely; an empty array leaves no valid index.
            return prefabs[Random.Range(0, prefabs.Length)];
        }

        public bool IsIgnoredDamageType(DamageType damageType) {
            foreach (var tp in ignoredDamageTypes)
            {
                if (damageType == tp)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
