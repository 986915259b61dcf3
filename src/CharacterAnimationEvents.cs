using Zalvevex.Common;
using UnityEngine;

namespace Zalvevex
{
    /// <summary>
    /// Sits next to a character's Animator and relays its animation events to code listeners
    /// through one BetterEvent each.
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

        public void Attacked() { OnAttacked.Invoke(); }
        public void DiedFromCrash() { OnDiedFromCrash.Invoke(); }
        public void DiedFromDrowning() { OnDiedFromDrowning.Invoke(); }
        public void DiedFromEnemy() { OnDiedFromEnemy.Invoke(); }
        public void DiedFromFalling() { OnDiedFromFalling.Invoke(); }
        public void NearMissed() { OnNearMissed.Invoke(); }
        public void Spawned() { OnSpawned.Invoke(); }
    }
}
