/*
 * Base for assets returning a tile's rotation, called by BasicTile on creation.
 */
using UnityEngine;

namespace Zalvevex.Board
{
    public abstract class TileRotationRandomizer : ScriptableObject
    {
        public abstract float RandomizeRotation(TilesEntity tileEntity);
    }
}
