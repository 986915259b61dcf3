/*
 * Tile asset for projectile traps: Create marks the tile as a trap that is not spawned, deadly
 * unless IsSafe, and attaches itself so InitProjectileTrapSystem makes its projectile, drawn
 * uniformly from projectiles by GetProjectile.
 */
using UnityEngine;

namespace Zalvevex.Traps
{
    [CreateAssetMenu(menuName = "Tiles/Projectile Trap Tile")]
    public class ProjectileTrapTile : TrapTile
    {
        public Projectile[] projectiles;

        public override void Create(TilesEntity entity) {
            base.Create(entity);
            entity.isTrap = true;
            entity.flagDontSpawn = true;
            entity.isDeadly = !IsSafe();
            entity.AddProjectileTrap(this);
        }

        public Projectile GetProjectile() {
            return projectiles[Random.Range(0, projectiles.Length)];
        }
    }
}
