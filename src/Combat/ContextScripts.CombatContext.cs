/*
 * Declares core components that link an entity to its Enemy asset, record a kill with its damage
 * type, and hold a player-killed listener.
 */
namespace Zalvevex.Combat
{
    [CoreAttribute]
    public class EnemyTypeComponent : Entitas.IComponent
    {
        public Enemy value;
    }
}

namespace Zalvevex.Combat
{
    [CoreAttribute]
    public class KilledComponent : Entitas.IComponent
    {
        /// <summary>
        /// May be null, because ApplyDamageSystem stores null when the damage entity has no
        /// DamageType.
        /// </summary>
        public DamageType damageType;
    }
}

namespace Zalvevex.Player
{
    [CoreAttribute]
    public class PlayerKilledListenerComponent : Entitas.IComponent
    {
        public IPlayerKilledListener listener;
    }
}
