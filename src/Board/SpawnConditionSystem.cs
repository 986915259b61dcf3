/*
 * On every entry into the pre-gameplay state, calls Init on each injected spawn condition. This
 * replaces their meta stores with empty ones, so counts, distance marks and zones from the
 * previous run no longer apply.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;
using Zenject;

namespace Zalvevex.Board
{
    /// <summary>
    /// Resets SpawnConditions when entering pre-gameplay.
    /// </summary>
    public class SpawnConditionSystem : InjectableFeature
    {
        public SpawnConditionSystem(Contexts contexts) : base("SpawnCondition")
        {
            Add(new ResetSpawnConditionSystem(contexts));
        }
    }
    
    public class ResetSpawnConditionSystem : EnterGameStateSystem
    {
        /// <summary>
        /// Filled by injection under the List&lt;SpawnCondition&gt; type that
        /// SpawnConditionInstaller binds.
        /// </summary>
        [Inject] private readonly List<SpawnCondition> conditions;
        
        public ResetSpawnConditionSystem(Contexts contexts) : base(contexts, GameState.PreGameplay)
        {
        }

        protected override void OnEnter(GameState previous)
        {
            foreach (SpawnCondition condition in conditions)
            {
                condition.Init();
            }
        }
    }
}
