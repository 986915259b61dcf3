/*
 * Declares a listener told which damage type killed the player.
 */
using UnityEngine;
using Zalvevex.Combat;

namespace Zalvevex.Player
{
    public interface IPlayerKilledListener
    {
        void OnPlayerKilled(DamageType damageType);
    }
}
