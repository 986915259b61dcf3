/*
 * Gives a tile type its full level-balanced weight with probability generatorFrequency, for
 * example 30% at 0.3, and zero otherwise; seed and position are ignored.
 */
using UnityEngine;

namespace Zalvevex.Board
{
    [CreateAssetMenu(menuName = "Tiles/RandomTerrainGenerator")]
    public class RandomTerrainGenerator : BaseTerrainGenerator
    {
        public override float GetWeight(Vector2 seed, Vector3 position, Tile tile, int tileNo, int currentLevel)
        {
            var freq = tile.generatorFrequency;
            return Random.value < freq ? tile.GetBalancedWeight(currentLevel) : 0;
        }
    }
}
