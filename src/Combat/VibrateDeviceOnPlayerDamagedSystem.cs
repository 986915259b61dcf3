/*
 * Vibrates the handheld device once for each new damage entity whose target is, by reference, the
 * player entity. Damage entities already flagged for destruction are filtered out, and other
 * targets are ignored.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

namespace Zalvevex.Combat
{
    public class VibrateDeviceOnPlayerDamagedSystem : ReactiveSystem<CoreEntity>
    {
        private Contexts _contexts;
        
        public VibrateDeviceOnPlayerDamagedSystem(Contexts contexts) : base(contexts.core)
        {
            _contexts = contexts;
        }
        
        protected override ICollector<CoreEntity> GetTrigger(IContext<CoreEntity> context)
        {
            return context.CreateCollector(CoreMatcher.Damage);
        }

        protected override bool Filter(CoreEntity entity)
        {
            return entity.hasDamage && !entity.flagDestroy;
        }

        protected override void Execute(List<CoreEntity> entities)
        {
            foreach (var e in entities)
            {
                // Two hits on the player in one batch vibrate the device twice.
                if (e.hasDamage && e.damage.target == _contexts.core.playerEntity)
                {
                    Handheld.Vibrate();
                }
            }
        }
    }
}
