/*
 * Holds a listener called by NotifyPlayerTileCoordsListenersSystem on tile changes.
 */
namespace Zalvevex.Player
{
    [Core]
    public class PlayerTileCoordsListenerComponent : Entitas.IComponent
    {
        public IPlayerTileCoordsListener listner;
    }
}
