/*
 * Passes GameState.Revive to its EnterGameStateSystem base. In OnEnter it flags every entity
 * currently in the live Enemy group for destruction.
 */
using Entitas;
using UnityEngine;

namespace Zalvevex.Combat
{
    public class CleanEnemiesOnReviveSystem : EnterGameStateSystem
    {
        private readonly IGroup<CoreEntity> _enemiesGroup;
		
        public CleanEnemiesOnReviveSystem(Contexts contexts) : base(contexts, GameState.Revive)
        {
            _enemiesGroup = contexts.core.GetGroup(CoreMatcher.Enemy);
        }

        protected override void OnEnter(GameState previous)
        {
            foreach (var e in _enemiesGroup)
            {
                e.flagDestroy = true;
            }
        }
    }
}
