/*
 * Holds a world position and an integer range that together define a no-spawn zone.
 */
using UnityEngine;

namespace Zalvevex.Board
{
    public struct NoSpawnZone
    {
        public Vector3 position;
        public int range;
    }
}
