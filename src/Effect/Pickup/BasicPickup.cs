using Zalvevex.Board;
using Zalvevex.Common;
using UnityEngine;

namespace Zalvevex.Effect.Pickup
{
    /// <summary>
    /// Spawns a pickup at a board position. Tile coordinates are x and z truncated, so 2.7 and 3.2
    /// map to tile 2, 3.
    /// </summary>
    [CreateAssetMenu(menuName = "Pickup/Basic")]
    public class BasicPickup : Pickup
    {
        public GameObject prefab;

        public override void Create(Entitas.IEntity entity, Vector3 position, bool isForced = false)
        {
            base.Create(entity, position, isForced);
            
            CoreEntity e = entity as CoreEntity;
            
            e.AddPosition(position);
            e.AddScale(Vector3.one);
            e.AddTileCoords((int)position.x, (int)position.z);
            e.AddPrefab(prefab);
            e.AddPickupConfig(this);
            
            e.isPickup = true;
            e.isGrounded = true;
            // Grounded and removed when its tile is destroyed, so a pickup never outlives the tile
            // it sits on.
            e.isCleanedOnTileDestroyed = true;
        }
    }
    
}
