/*
 * Declares a listener receiving the current distance together with the level distance.
 */
using UnityEngine;

namespace Zalvevex.Round
{
    public interface IDistanceListener
    {
        void DistanceChanged(float currentDistance, float levelDistance);
    }
}
