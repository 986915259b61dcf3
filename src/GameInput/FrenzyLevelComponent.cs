/*
 * Unique core value holding the current frenzy level, where zero means no frenzy.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Zalvevex.GameInput
{
    [Core]
    [Unique]
    public class FrenzyLevelComponent : IComponent
    {
        public int value;
    }
}
