/*
 * Starts the player moving when Gameplay begins.
 */
using Zalvevex.Board;
using UnityEngine;
using Zenject;

namespace Zalvevex.Player
{
    public class StartMovementSystem : EnterGameStateSystem
    {
        [Inject]
        private readonly BoardConfig _boardConfig;

        public StartMovementSystem(Contexts contexts) : base(contexts, GameState.Gameplay)
        {
            _contexts = contexts;
        }

        protected override void OnEnter(GameState previous)
        {
            // Only a start from PreGameplay sets a destination, one tile ahead: position (0,0,0)
            // with tileSize 2 targets (0,0,2).
            if (previous == GameState.PreGameplay)
            {
                _contexts.core.playerEntity.ReplaceMovementDestination(
                    _contexts.core.playerEntity.position.value + Vector3.forward * _boardConfig.tileSize);
            }
        }
    }
}
