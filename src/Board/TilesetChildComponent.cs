/*
 * Tiles-context component that links a tile entity to a parent tile entity and gives its local
 * grid position.
 */
namespace Zalvevex.Board
{
    using Entitas;
    using Entitas.CodeGeneration.Attributes;
    using UnityEngine;

    [Tiles]
    public class TilesetChildComponent : IComponent
    {
        public TilesEntity parent;
        public Vector2Int localPos;
    }
}
