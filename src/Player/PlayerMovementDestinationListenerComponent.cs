/*
 * Holds a listener called by NotifyPlayerMovementDestinationListenersSystem on destination
 * changes.
 */
namespace Zalvevex.Player
{
    [Core]
    public class PlayerMovementDestinationListenerComponent : Entitas.IComponent
    {
        public IPlayerMovementDestinationListener listner;
    }
}
