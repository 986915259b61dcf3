using Zalvevex.Common;
using UnityEngine;

namespace Zalvevex
{
    /// <summary>
    /// Sits next to a character's Animator and holds one BetterEvent for each of its animation
    /// events.
    /// </summary>
    public class CharacterAnimationEvents : MonoBehaviour
    {
        public BetterEvent OnAttacked = new BetterEvent(10);
        public BetterEvent OnDiedFromCrash = new BetterEvent(10);
        public BetterEvent OnDiedFromDrowning = new BetterEvent(10);
        public BetterEvent OnDiedFromEnemy = new BetterEvent(10);
        public BetterEvent OnDiedFromFalling = new BetterEvent(10);
        public BetterEvent OnNearMissed = new BetterEvent(10);
        public BetterEvent OnSpawned = new BetterEvent(10);
    }
}
