using UnityEngine;

namespace Zalvevex.Animations
{
    /// <summary>
    /// Drives an enemy's Animator. AppearMultiplier sets how fast the enemy plays its appear
    /// animation, and is handed to the Animator as the "AppearMultiplier" float.
    /// </summary>
    public class EnemyAnimationBehaviour : AnimationBehaviour<CoreEntity>
    {
        private const string AppearMultiplierParameter = "AppearMultiplier";

        public float AppearMultiplier
        {
            set
            {
                var animator = GetComponentInChildren<Animator>(true);
                if (animator != null)
                {
                    animator.SetFloat(AppearMultiplierParameter, value);
                }
            }
        }
    }
}
