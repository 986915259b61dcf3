/*
 * Sets the extra-life count to zero at startup and again each time the game enters PreGameplay.
 */
using Entitas;

namespace Zalvevex.Effect.Pickup
{
    public class ResetExtraLifeCountSystem : EnterGameStateSystem, IInitializeSystem
    {
        public ResetExtraLifeCountSystem(Contexts contexts)
            : base(contexts, GameState.PreGameplay)
        {
        }

        protected override void OnEnter(GameState current)
        {
            Reset();
        }

        public void Initialize()
        {
            // The startup call creates the unique component, so IncrementExtraLifeCountSystem can
            // read it even before the first PreGameplay entry.
            Reset();
        }

        private void Reset()
        {
            _contexts.meta.ReplaceExtraLifeCount(0);
        }
    }
}
