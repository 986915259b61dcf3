/*
 * Declares a listener told which enemy is about to move along a path.
 */
using UnityEngine;

namespace Zalvevex.Movement
{
    public interface IPathExpositionListener
    {
        void OnBeforePathMoving(CoreEntity enemy);
    }
}
