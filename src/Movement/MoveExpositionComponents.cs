/*
 * Core components holding an exposition delay and the countdown that AlertBeforeExecutePathSystem
 * decreases by frame time.
 */
using Entitas.CodeGeneration.Attributes;

namespace Zalvevex.Movement
{
    [Core]
    public class MoveExpositionComponent : Entitas.IComponent
    {
        public float delay;
    }
    
    [Core]
    public class MoveExpositionTimerComponent : Entitas.IComponent
    {
        public float time;
    }
}
