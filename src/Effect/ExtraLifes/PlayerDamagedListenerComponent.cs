/*
 * Core component holding the object that is notified when the player is damaged.
 */
using Entitas;

namespace Zalvevex.Effect.ExtraLifes
{
    [Core]
    public class PlayerDamagedListenerComponent:IComponent
    {
        public IPlayerDamagedListener instance;
    }
}
