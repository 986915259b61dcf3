/*
 * Tiles-context component holding the CycleTrapTile whose onCycles and offCycles set a trap's
 * period.
 */
using Entitas;
using UnityEngine;

namespace Zalvevex.Traps
{
    [Tiles]
    public class CycleTrapTileComponent : IComponent
    {
        public CycleTrapTile instance;
    }
}
