/*
 * Unique tiles-context component holding one starting tile position.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using UnityEngine;

namespace Cyririx.Tiles
{
    [Tiles, Unique]
    public class EndingLinePhaseComponent : IComponent
    {
        public Vector3 startingTilePosition;
    }
}
