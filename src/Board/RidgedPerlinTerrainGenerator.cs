/*
 * Scores a tile type by how many of the nine cells in the 3x3 block around the position, the
 * position itself included, lie on a ridge of a seed- and tile-offset Perlin field. A cell is a
 * ridge when the folded noise |2n - 1| is below 0.05, meaning raw noise close to 0.5. The tile
 * gets its full level-balanced weight when that count lies from minAdjacentHigh to maxAdjacentHigh
 * inclusive, and zero otherwise.
 */
using UnityEngine;

namespace Zalvevex.Board
{
    [CreateAssetMenu(menuName = "Tiles/RidgedPerlinTerrainGenerator")]
    public class RidgedPerlinTerrainGenerator : BaseTerrainGenerator
    {
        public int minAdjacentHigh = 1;
        public int maxAdjacentHigh = 3;

        public override float GetWeight(Vector2 seed, Vector3 position, Tile tile, int tileNo, int currentLevel)
        {
            var freq = tile.generatorFrequency;
            var weight = tile.GetBalancedWeight(currentLevel);
            var perlinXMod = seed.x + tileNo*10.5f;
            var perlinYMod = seed.y + tileNo*3.3f;

            var perlinX = position.x;
            var perlinY = position.z;

            var adjacentHigh = CountAdjacentHighTiles(perlinX, perlinY, freq, perlinXMod, perlinYMod);

            // With the defaults 1 and 3, counts of 0 or of 4 to 9 score zero.
            return adjacentHigh <= maxAdjacentHigh && adjacentHigh >= minAdjacentHigh ? weight : 0;
        }

        private int CountAdjacentHighTiles(float posX, float posY, float freq, float perlinXMod, float perlinYMod)
        {
            var adjacentHigh = 0;
            for (var row = -1; row <= 1; row++)
            {
                for (var col = -1; col <= 1; col++)
                {
                    // Neighbour offsets are whole world units on x and z, applied before frequency
                    // scaling, not steps of tileSize.
                    adjacentHigh += IsEdge(GetRidgedPerlin(freq, perlinXMod, perlinYMod,
                                            posX + row, posY + col))
                        ? 1
                        : 0;
                }
            }

            return adjacentHigh;
        }

        private float GetRidgedPerlin(float freq, float perlinXMod, float perlinYMod, float positionX, float positionY)
        {
            var range = 2;
            // range / 2 is integer division giving 1; noise 0.51 folds to |1.02 - 1| = 0.02, a
            // ridge cell, while 0.6 folds to 0.2, not one.
            return Mathf.Abs(Mathf.PerlinNoise((perlinXMod + positionX) * freq,
                                               (perlinYMod + positionY) * freq) * range - range / 2);
        }

        private bool IsEdge(float perrlin)
        {
            return perrlin < 0.05f;
        }
    }
}
