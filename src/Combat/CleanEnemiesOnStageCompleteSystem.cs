/*
 * Passes GameState.StageCompleted to its ExitGameStateSystem base. In its OnExit override it flags
 * every entity in the live Enemy group for destruction.
 */
using Entitas;
using UnityEngine;

namespace Zalvevex.Combat
{
    public class CleanEnemiesOnStageCompleteSystem : ExitGameStateSystem
    {
        private readonly IGroup<CoreEntity> _enemiesGroup;
		
        public CleanEnemiesOnStageCompleteSystem(Contexts contexts) : base(contexts, GameState.StageCompleted)
        {
            _enemiesGroup = contexts.core.GetGroup(CoreMatcher.Enemy);
        }

        protected override void OnExit(GameState previous)
        {
            foreach (var e in _enemiesGroup)
            {
                e.flagDestroy = true;
            }
        }
    }
}
