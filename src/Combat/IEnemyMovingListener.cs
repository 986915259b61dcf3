/*
 * Declares a listener receiving the enemy entity that is moving.
 */
using UnityEngine;

namespace Zalvevex.Combat
{
    public interface IEnemyMovingListener
    {
        void OnEnemyMoving(CoreEntity enemy);
    }
}
