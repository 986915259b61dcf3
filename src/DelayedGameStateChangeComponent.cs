/*
 * Core component naming the state to enter once the entity's Timer component is gone.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Zalvevex {
    [Core]
    public class DelayedGameStateChangeComponent : IComponent {
        public GameState targetState;
    }
}
