/*
 * Declares a view notified when a damage type is neutralized, given the player's position.
 */
using UnityEngine;

namespace Zalvevex.Combat
{
    public interface IDamageNeutralizeView
    {
        void DamageNeutralized(DamageType damageType, Vector3 playerPosition);
    }
}
