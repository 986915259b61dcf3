/*
 * Asset holding an integer delay and four integer minimums for the rate prompt, bound by
 * RateUsInstaller.
 */
using UnityEngine;

namespace Zalvevex.RateUs
{
    [CreateAssetMenu(menuName = "Rate Us/Config")]
    public class RateUsConfig : ScriptableObject
    {
        public int delayBeforeNextRateUs;
        
        public int minCoinsCollected;
        public int minDistance;
        public int minExpGained;
        public int minMetaLevel;
    }
}
