/*
 * Builds a seeded random staircase of positions from a start tile, each step moving one unit in
 * either +z or +x.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Zalvevex.Board
{
    public static class EndingLineUtil
    {
        public static List<Vector3> GenerateEndingLine(Vector3 startingTile, int length, int seed)
        {
            // Seeding Unity's global generator makes a given seed always give the same line, and
            // it also resets the random state shared with every other Random caller.
            Random.InitState(seed);
            
            List<Vector3> tiles = new List<Vector3>(length);

            var lastTile = startingTile;
            // The start tile is not included: length 3 from the origin returns three positions,
            // such as (0,0,1), (1,0,1), (2,0,1).
            for (int i = 0; i < length; i++)
            {
                lastTile = Random.value < 0.5 ? GetTopTile(lastTile) : GetRightTile(lastTile);
                tiles.Add(lastTile);
            }

            return tiles;
        }

        private static Vector3 GetRightTile(Vector3 lastTile)
        {
            return new Vector3(lastTile.x + 1, lastTile.y, lastTile.z);
        }

        private static Vector3 GetTopTile(Vector3 lastTile)
        {
            return new Vector3(lastTile.x, lastTile.y, lastTile.z + 1);
        }
    }
}
