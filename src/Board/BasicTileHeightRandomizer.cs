/*
 * Height randomizer that ignores the tile entity and returns a uniform float from minHeight to
 * maxHeight, both ends included as Unity's float Random.Range does.
 */
using UnityEngine;

namespace Zalvevex.Board
{
    [CreateAssetMenu(menuName = "Tiles/Basic Height Randomizer")]
    public class BasicTileHeightRandomizer : TileHeightRandomizer
    {
        public float minHeight;
        public float maxHeight;

        public override float RandomizeHeight(TilesEntity tileEntity)
        {
            return RandomizeHeight();
        }

        private float RandomizeHeight()
        {
            return UnityEngine.Random.Range(minHeight, maxHeight);
        }
    }
}
