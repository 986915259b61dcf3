/*
 * Base for assets that score a tile type's weight at one board position.
 */
using UnityEngine;

namespace Zalvevex.Board
{
    public abstract class BaseTerrainGenerator : ScriptableObject
    {
        public abstract float GetWeight(Vector2 seed, Vector3 position, Tile tile, int tileNo, int currentLevel);
    }
}
