/*
 * Editor-created asset with revive timing, pricing and limits; ReviveService treats a
 * maxRevivesInRound of zero or less as no limit.
 */
namespace Zalvevex
{
    using UnityEngine;

    [CreateAssetMenu(menuName = "Revive/Config")]
    public class ReviveConfig : ScriptableObject
    {
        public float reviveDisplayDelay;
        public int distanceTreshold;
        public float modalDisplayDuration;
        public float inputLockTime;
        public int price;
        public int priceMultiplier;
        public int maxRevivesInRound;
    }
}
