/*
 * Unique persisted count of rounds that reached the GameOver state.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Zalvevex.Round
{
    [Meta, Unique] public class RoundsFinishedComponent : IComponent
    {
        public int value;
    }
}
