/*
 * Declares a listener notified, without arguments, when an enemy becomes focused.
 */
using UnityEngine;

namespace Zalvevex.Combat
{
    public interface IEnemyFocusedListener
    {
        void EnemyFocused();
    }
}
