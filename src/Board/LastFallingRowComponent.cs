/*
 * Unique tiles-context component holding one row number; only one entity can carry it.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Zalvevex.Board
{
    [Tiles]
    [Unique]
    public class LastFallingRowComponent : IComponent
    {
        public int number;
    }
}
