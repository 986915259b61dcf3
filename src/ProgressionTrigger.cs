/*
 * Base for triggers that compare a float stat with thresholdValue and call Notify once the stat is
 * equal or greater.
 */
using Zalvevex.Common;

namespace Zalvevex
{
    public abstract class ProgressionTrigger : Trigger
    {
        public float thresholdValue;

        public abstract float GetCurrentValue();

        protected virtual void TryNotify(float currentValue)
        {
            if (currentValue >= thresholdValue)
            {
                Notify();
            }
        }
    }
}
