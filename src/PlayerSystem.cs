/*
 * Assembles the player systems, where order matters. Tween cleanup comes before the round reset,
 * and the player entity is created before InitPlayerViewSystem links its view. The speed system
 * precedes its listener notification, and the fall flag is set before the animation system that
 * reacts to it.
 */
using Zalvevex.Player;

namespace Zalvevex
{
    public class PlayerSystem : InjectableFeature 
    {
        public PlayerSystem(Contexts contexts) {
            Add(new RemovePlayerTweensSystem(contexts));

            Add(new HandleRoundStartSystem(contexts));
            Add(new HandleRoundFinishedSystem(contexts));
            Add(new StartMovementSystem(contexts));

            Add(new InitPlayerViewSystem(contexts));

            Add(new UpdatePlayerSpeedSystem(contexts));
            Add(new NotifyPlayerSpeedModifierListenersSystem(contexts));
            
            Add(new AddFallingOnEmptyTileSystem(contexts));

            Add(new AddPlayerFallingAnimationSystem(contexts));

            Add(new ExitMenuSystem(contexts));

            Add(new NotifyPlayerTileCoordsListenersSystem(contexts));

            Add(new NotifyPlayerMovementDestinationListenersSystem(contexts));
        }
    }
}
