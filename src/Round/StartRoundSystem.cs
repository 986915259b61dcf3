/*
 * Creates the unique Round entity with zero number, distance and time at startup, and resets the
 * round on each entry into PreGameplay. Coming back from Revive skips the reset, so the distance,
 * time and scores of the revived run carry on.
 */
using DG.Tweening;
using Entitas;
using Zenject;

namespace Zalvevex.Round
{
    public class StartRoundSystem : EnterGameStateSystem, IInitializeSystem
    {
        [Inject]
        readonly RoundService _roundService;

        public StartRoundSystem(Contexts contexts) : base(contexts, GameState.PreGameplay)
        {
            _contexts = contexts;
        }

        public void Initialize()
        {
            var roundEntity = _contexts.meta.SetRound(0);
            roundEntity.AddDistance(0, 0);
            roundEntity.AddTime(0);
        }

        protected override void OnEnter(GameState previous)
        {
            if (previous == GameState.Revive)
                return;
            _roundService.ResetRound();
        }
    }
}
