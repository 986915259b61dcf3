/*
 * Tiles-context component holding the trap's CycleTrapTile.TrapType, which SetUpTrap reads to
 * choose the starting cycle.
 */
using Entitas;
using UnityEngine;

namespace Zalvevex.Traps
{
    [Tiles]
    public class CycleTrapTypeComponent : IComponent
    {
        public CycleTrapTile.TrapType type;
    }
}
