/*
 * On game over, stops the player by removing its movement destination.
 */
namespace Zalvevex.Player
{
    public class HandleRoundFinishedSystem : EnterGameStateSystem
    {
        public HandleRoundFinishedSystem(Contexts contexts) : base(contexts, GameState.GameOver) 
        {
            _contexts = contexts;
        }

        protected override void OnEnter(GameState previous)
        {
            // Guarded because Entitas throws when removing a component the entity lacks.
            if (_contexts.core.playerEntity.hasMovementDestination)
            {
                _contexts.core.playerEntity.RemoveMovementDestination();
            }
        }
    }
}
