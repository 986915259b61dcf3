/*
 * Zeroes the invincibility count at startup and each time the game enters PreGameplay, so every
 * run starts counting from zero.
 */
using Entitas;
using UnityEngine;

namespace Zalvevex.Effect.Pickup
{
    public class ResetInvincibilityCountSystem : EnterGameStateSystem, IInitializeSystem
    {
        public ResetInvincibilityCountSystem(Contexts contexts)
            : base(contexts, GameState.PreGameplay)
        {
        }

        protected override void OnEnter(GameState current)
        {
            Reset();
        }
    
        public void Initialize()
        {
            // The startup call makes the unique count exist before
            // IncrementInvincibilityCountSystem first reads it.
            Reset();
        }

        private void Reset()
        {
            _contexts.meta.ReplaceInvincibilityCount(0);
        }
    }
}
