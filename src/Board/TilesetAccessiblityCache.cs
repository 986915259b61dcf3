using System.Collections.Generic;
using UnityEngine;

namespace Zalvevex.Board
{
    /// <summary>
    /// Remembers, per tileset, which cells may be forced safe: those the tileset leaves empty or
    /// fills with a safe tile. Each tileset is read once.
    /// </summary>
    public class TilesetAccessiblityCache
    {
        private readonly Dictionary<Tileset, bool[]> _safeCells = new Dictionary<Tileset, bool[]>();

        public bool IsSafe(Tileset tileset, Vector2Int localPos)
        {
            bool[] cells;
            if (!_safeCells.TryGetValue(tileset, out cells))
            {
                cells = new bool[tileset.size.x * tileset.size.y];
                for (int y = 0; y < tileset.size.y; y++)
                {
                    for (int x = 0; x < tileset.size.x; x++)
                    {
                        var tile = tileset.GetTile(x, y);
                        cells[y * tileset.size.x + x] = tile == null || tile.IsSafe();
                    }
                }
                _safeCells[tileset] = cells;
            }

            return cells[localPos.y * tileset.size.x + localPos.x];
        }
    }
}
