/*
 * Asset callback that fires an Animator trigger on the player entity's game object. The trigger
 * name is hashed once at injection, so changing triggerName afterwards has no effect until the
 * next injection.
 */
using Zalvevex.Common;
using UnityEngine;
using Zenject;

namespace Zalvevex
{
    [CreateAssetMenu(menuName = "Config/Callbacks/Trigger Player Animation")]
    public class TriggerPlayerAnimation : Callback
    {
        public string triggerName;
        int _triggerId;
        Contexts _contexts;
        ComponentCache _componentCache;

        [Inject]
        void Init(Contexts contexts, ComponentCache componentCache) {
            _contexts = contexts;
            _componentCache = componentCache;
            _triggerId = Animator.StringToHash(triggerName);
        }

        public override void Invoke() {
            GameObject go = _contexts.core.playerEntity.actor.instance.GetGameObject();
            // The Animator is looked up through ComponentCache on every invoke.
            Animator animator = _componentCache.GetComponent<Animator>(go );
            animator.SetTrigger(_triggerId);
        }
    }
}
