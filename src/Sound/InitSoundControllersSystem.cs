/*
 * Whenever a core entity gains an actor, finds the CharacterSoundsController on the actor's game
 * object and initializes it with that entity. It does not force, so callbacks already hooked are
 * not added again.
 */
using System.Collections.Generic;
using Entitas;
using Zalvevex.Common;
using Zenject;

namespace Zalvevex.Sound
{
    public class InitSoundControllersSystem : ReactiveSystem<CoreEntity>
    {
        [Inject]
        readonly ComponentCache _componentCache;

        public InitSoundControllersSystem(Contexts contexts) : base(contexts.core) { }

        protected override ICollector<CoreEntity> GetTrigger(IContext<CoreEntity> context)
        {
            return context.CreateCollector(CoreMatcher.Actor);
        }

        protected override bool Filter(CoreEntity entity)
        {
            return entity.hasActor;
        }

        protected override void Execute(List<CoreEntity> entities)
        {
            foreach (var entity in entities)
            {
                // Entities whose game object has no controller, or that have no sounds set at this
                // point, are skipped and their controller stays uninitialized.
                var soundController = _componentCache.GetComponent<CharacterSoundsController>(entity.actor.instance.GetGameObject());
                if (soundController != null && entity.hasCharacterSoundsSet)
                {
                    soundController.Init(entity);
                }
            }
        }
    }
}
