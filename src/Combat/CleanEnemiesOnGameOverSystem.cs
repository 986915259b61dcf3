/*
 * Passes GameState.GameOver to its ExitGameStateSystem base. In its OnExit override it flags every
 * entity in the Enemy group for destruction; the group is fetched once and kept live.
 */
using Entitas;
using UnityEngine;

namespace Zalvevex.Combat
{
    public class CleanEnemiesOnGameOverSystem : ExitGameStateSystem 
    {
        private readonly IGroup<CoreEntity> _enemiesGroup;
		
        public CleanEnemiesOnGameOverSystem(Contexts contexts) : base(contexts, GameState.GameOver)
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
