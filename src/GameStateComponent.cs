/*
 * Unique meta component storing the state just left and the state now active.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Zalvevex {
    [Meta]
    [Unique]
    public class GameStateComponent : IComponent {
        public GameState previous;
        public GameState current;
    }
}
