/*
 * Groups the game state systems. Notification is added last, so states set by earlier systems
 * reach listeners in the same pass.
 */
namespace Zalvevex {
    public class GameStateCoreSystem : InjectableFeature {

        public GameStateCoreSystem(Contexts contexts) {
            Add(new InitGameStateSystem(contexts));
            Add(new HandleDelayedGameStateChangeSystem(contexts));
            Add(new NotifyGameStateListenersSystem(contexts));
        }
    }
}
