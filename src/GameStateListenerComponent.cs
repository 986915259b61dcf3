/*
 * Registers a listener on a meta entity; the primary index permits one entity per listener.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Zalvevex {
    [Meta]
    public class GameStateListenerComponent : IComponent {
        [PrimaryEntityIndex]
        public IGameStateListener listener;
    }
}
