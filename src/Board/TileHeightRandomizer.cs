/*
 * Base for assets returning a tile's height, called by BasicTile on creation.
 */
using UnityEngine;

namespace Zalvevex.Board
{
    public abstract class TileHeightRandomizer : ScriptableObject
    {
        public abstract float RandomizeHeight(TilesEntity tileEntity);
    }
}
