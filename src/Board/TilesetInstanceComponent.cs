/*
 * Tiles-context component that stores the world origin where a Tileset was placed, together with
 * the asset itself.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using UnityEngine;

namespace Zalvevex.Board
{
    [Tiles]
    public class TilesetInstanceComponent : IComponent
    {
        public Vector3 origin;
        public Tileset tileset;
    }
}
