/*
 * Reacts to change-skin requests by re-initializing the player's CharacterSoundsController with
 * forced set to true. This makes it hook the animation events again and take the player's current
 * sounds set.
 */
using System.Collections.Generic;
using Entitas;
using Zalvevex.Common;
using Zenject;

namespace Zalvevex.Sound
{
    public class InitControllerOnSkinChangeSystem : ReactiveSystem<RequestsEntity>
    {
        [Inject]
        readonly ComponentCache _componentCache;
        readonly Contexts _contexts;

        public InitControllerOnSkinChangeSystem(Contexts contexts)
            : base(contexts.requests)
        {
            _contexts = contexts;
        }

		protected override ICollector<RequestsEntity> GetTrigger(IContext<RequestsEntity> context)
		{
			return context.CreateCollector(RequestsMatcher.ChangeSkinRequest);
		}

		protected override bool Filter(RequestsEntity entity)
		{
			return entity.hasChangeSkinRequest;
		}

		protected override void Execute(List<RequestsEntity> entities)
		{
            foreach(var en in entities)
            {
                // Each request acts on the player entity, not on the request entity itself, so
                // several requests in one batch re-initialize the same controller several times.
                // The controller is fetched through the component cache from the player actor's
                // game object. Nothing happens if there is no controller or the player has no
                // sounds set.
                var soundController = _componentCache.GetComponent<CharacterSoundsController>(_contexts.core.playerEntity.actor.instance.GetGameObject());
                if(soundController != null && _contexts.core.playerEntity.hasCharacterSoundsSet)
                {
                    soundController.Init(_contexts.core.playerEntity, true);
                }
            }
		}
	}
}
