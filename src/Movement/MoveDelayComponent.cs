/*
 * Core component holding the delay ExecutePathSystem resets each entity's step timer to.
 */
using Entitas.CodeGeneration.Attributes;

namespace Zalvevex.Movement
{
    [Core]
    public class MoveDelayComponent : Entitas.IComponent
    {
        public float delay;
    }
}
