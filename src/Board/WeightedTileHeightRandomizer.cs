/*
 * Height randomizer that scales baseHeight by the tile's randomized weight, so weight 0.4 with
 * base 5 gives 2. A tile without a randomized weight falls back to baseHeight.
 */
using UnityEngine;

namespace Zalvevex.Board
{

    [CreateAssetMenu(menuName = "Tiles/Weighted Height Randomizer")]
    public class WeightedTileHeightRandomizer : TileHeightRandomizer
    {
        public float baseHeight;

        public override float RandomizeHeight(TilesEntity tileEntity)
        {
            if (!tileEntity.hasRandomizedWeight)
            {
                return baseHeight;
            }
            return RandomizeHeight(tileEntity.randomizedWeight.value);
        }

        private float RandomizeHeight(float randomizedWeight)
        {
            return randomizedWeight * baseHeight;
        }
    }
}
