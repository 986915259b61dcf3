/*
 * On each trigger enter, creates a new core entity recording this object's actor and the IActor
 * that the component cache returns for the other collider. PlayerEnemyCollisionSystem consumes and
 * destroys these entities.
 */
using Zalvevex.Common;
using UnityEngine;
using Zenject;

namespace Zalvevex.Combat
{
    public class EnemyTriggerBehaviour : TriggerBehaviour
    {
        [Inject] private readonly ComponentCache _componentCache;
        
        protected override void OnTriggerEnter(Collider other)
        {
            CoreEntity e = _contexts.core.CreateEntity();

            e.AddEnemyCollision(_actor, _componentCache.GetComponent<IActor>(other.gameObject));
        }
    }
}
