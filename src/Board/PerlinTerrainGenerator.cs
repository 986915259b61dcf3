/*
 * Scores a tile type by Perlin noise at the position's x and z, offset by the seed and tile index
 * so each type gets its own noise field, scaled by generatorFrequency and multiplied by the
 * level-balanced weight.
 */
using UnityEngine;


namespace Zalvevex.Board
{
  [CreateAssetMenu(menuName = "Tiles/PerlinTerrainGenerator")]
  public class PerlinTerrainGenerator : BaseTerrainGenerator
  {
    public override float GetWeight(Vector2 seed, Vector3 position, Tile tile, int tileNo, int currentLevel)
    {
      var freq = tile.generatorFrequency;
      var perrlin = Mathf.PerlinNoise((seed.x + tileNo*10.5f + position.x) * freq,
                                      (seed.y + tileNo*3.3f + position.z) * freq);
      return (perrlin) * tile.GetBalancedWeight(currentLevel);
    }
  }
}
