/*
 * When a pickup entity also has a Picked component, plays the picked sound from the PickupSound
 * component on the actor's game object.
 */
using System.Collections.Generic;
using UnityEngine;
using Entitas;
using Zenject;
using Zalvevex.Common;

namespace Zalvevex.Sound
{
    public class PickedPickupSoundSystem : ReactiveSystem<CoreEntity>
    {
        [Inject]
        readonly SfxService _sfxService;
        [Inject]
        readonly ComponentCache _componentCache;

        public PickedPickupSoundSystem(Contexts contexts) : base(contexts.core)
        {
        }

		protected override ICollector<CoreEntity> GetTrigger(IContext<CoreEntity> context)
		{
			return context.CreateCollector(CoreMatcher.AllOf(CoreMatcher.Pickup, CoreMatcher.Picked));
		}

		protected override bool Filter(CoreEntity entity)
		{
			return entity.isPickup && entity.hasPicked;
		}

		protected override void Execute(List<CoreEntity> entities)
		{
			foreach(CoreEntity en in entities)
            {
                // Reads en.actor without a check, so a picked entity must still have an actor
                // here. Objects without PickupSound stay silent, and a null pickedSound is dropped
                // by SfxService.PlayClip.
                var sound = _componentCache.GetComponent<PickupSound>(en.actor.instance.GetGameObject());
                if(sound != null)
                {
                    _sfxService.PlayClip(sound.pickedSound);
                }
            }
		}
	}
}
