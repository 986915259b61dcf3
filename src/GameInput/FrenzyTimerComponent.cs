/*
 * Seconds left before the frenzy level resets; the component is absent when no countdown is
 * running.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Zalvevex.GameInput
{
    [Core]
    public class FrenzyTimerComponent : IComponent
    {
        public float value;
    }
}
