/*
 * Creates the player entity at initialization and resets it whenever PreGameplay is entered,
 * except when coming from Revive.
 */
using Entitas;
using Zalvevex.Board;
using Zenject;

namespace Zalvevex.Player
{
    public class HandleRoundStartSystem : EnterGameStateSystem, IInitializeSystem
    {
        [Inject]
        private readonly PlayerConfig _playerConfig;

        [Inject] 
        private readonly PlayerService _playerService;

        [Inject] 
        private readonly TilePositionIndex _tileIndex;

        public HandleRoundStartSystem(Contexts contexts) : base(contexts, GameState.PreGameplay)
        {
            _contexts = contexts;
        }

        public void Initialize()
        {
            // The entity becomes the unique player only when ResetPlayer sets isPlayer; later
            // playerEntity lookups depend on this running first.
            CoreEntity playerEntity = _contexts.core.CreateEntity();
            _playerService.ResetPlayer(playerEntity);
        }

        protected override void OnEnter(GameState previous)
        {
            // Coming from Revive keeps the player's current state.
            if (previous != GameState.Revive)
            {
                CoreEntity playerEntity = _contexts.core.playerEntity;
                _playerService.ResetPlayer(playerEntity);
            }
        }
    }
}
