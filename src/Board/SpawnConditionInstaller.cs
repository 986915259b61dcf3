/*
 * Zenject installer asset that binds the configured list of spawn conditions so systems can inject
 * it. It also queues each condition for injection, which sets its Contexts and runs its Init.
 */
using System.Collections.Generic;
using UnityEngine;
using Zenject;

namespace Zalvevex.Board
{
    [CreateAssetMenu(menuName = "Spawn Condition/Spawn Condition installer")]
    public class SpawnConditionInstaller : ScriptableObjectInstaller
    {
        public List<SpawnCondition> conditions;

        public override void InstallBindings()
        {
            Container.BindInstance(conditions);
            foreach (SpawnCondition condition in conditions)
            {
                Container.QueueForInject(condition);
            }
        }
    }
}
