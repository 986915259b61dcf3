/*
 * Declares a timed indicator that is set with a duration, updated with the remaining time, and
 * removed.
 */
using UnityEngine;

namespace Zalvevex.Effect.Immortality
{
    public interface IIndicatorView
    {
        void UpdateIndicator(float timeLeft);
        void SetIndicator(float newDuration);
        void RemoveIndicator();
    }
}
