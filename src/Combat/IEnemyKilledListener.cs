/*
 * Declares a listener told which enemy was killed and by what damage type.
 */
using UnityEngine;

namespace Zalvevex.Combat
{
    public interface IEnemyKilledListener
    {
        void OnEnemyKilled(CoreEntity enemy, DamageType damageType);
        
    }
}
