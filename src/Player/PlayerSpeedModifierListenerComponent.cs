/*
 * Holds a listener called by NotifyPlayerSpeedModifierListenersSystem on speed changes.
 */
namespace Zalvevex.Player
{
    [Core]
    public class PlayerSpeedModifierListenerComponent : Entitas.IComponent
    {
        public IPlayerSpeedModifierListener listner;
    }
}
