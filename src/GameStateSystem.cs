/*
 * Named GameMode feature that runs the core game state systems.
 */
namespace Zalvevex {
    public class GameStateSystem : InjectableFeature {
    
        public GameStateSystem(Contexts contexts) : base("GameMode") {
            Add(new GameStateCoreSystem(contexts));
        }
    }
}
