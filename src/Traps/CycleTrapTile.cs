using UnityEngine;

namespace Zalvevex.Traps
{
    /// <summary>
    /// A trap that is deadly for onCycles cycles, then safe for offCycles, over and over. The type
    /// can pin it to always deadly or always safe for the player's first pass.
    /// </summary>
    [CreateAssetMenu(menuName = "Tiles/Cycle Trap Tile")]
    public class CycleTrapTile : TrapTile
    {
        public enum TrapType
        {
            Cycling,
            AlwaysDeadly,
            AlwaysSafe
        }

        public int onCycles = 1;
        public int offCycles = 1;
        public TrapType type;

        public override void Create(TilesEntity entity)
        {
            base.Create(entity);
            entity.AddCycleTrapTile(this);
            entity.AddCycleTrapType(type);
        }
    }
}
