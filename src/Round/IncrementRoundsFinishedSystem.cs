/*
 * Adds one to the persisted finished-rounds count each time the game enters GameOver, whatever the
 * previous state.
 */
namespace Zalvevex.Round
{
    public class IncrementRoundsFinishedSystem : EnterGameStateSystem
    {
        public IncrementRoundsFinishedSystem(Contexts contexts) : base(contexts, GameState.GameOver)
        {
        }

        protected override void OnEnter(GameState previous)
        {
            _contexts.meta.ReplaceRoundsFinished(_contexts.meta.roundsFinished.value + 1);
        }
    }
}
