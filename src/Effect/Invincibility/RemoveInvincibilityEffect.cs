/*
 * Ends invincibility when its kills run out or the player is killed. It flags the unique
 * invincibility entity for destruction and drives every invincibility view to zero.
 */
using System.Collections.Generic;
using Entitas;

namespace Zalvevex.Effect.Invincibility
{
    public class RemoveInvincibilityEffect : MultiReactiveSystem<CoreEntity, Contexts>
    {
        private readonly IGroup<CoreEntity> _views;
        private Contexts _contexts;
        
        public RemoveInvincibilityEffect(Contexts contexts)  : base(contexts)
        {
            _views = contexts.core.GetGroup(CoreMatcher.InvincibilityView);
            _contexts = contexts;
        }

        /// <summary>
        /// One collector sees any entity gaining Killed, and the other sees the invincibility
        /// entity whenever KillsLeft is added or replaced.
        /// </summary>
        protected override ICollector[] GetTrigger(Contexts contexts)
        {
            return new ICollector[]
            {
                contexts.core.CreateCollector(CoreMatcher.Killed),
                 contexts.core.CreateCollector(CoreMatcher.AllOf(CoreMatcher.InvincibilityActive, CoreMatcher.KillsLeft))
            };
        }

        protected override bool Filter(CoreEntity entity)
        {
            // The isInvincibilityActive test comes first, so killsLeft is read only on the
            // invincibility entity.
            return  entity.isInvincibilityActive && entity.killsLeft.value <= 0
                    || entity.isPlayer && entity.hasKilled && _contexts.core.invincibilityActiveEntity != null;
        }

        protected override void Execute(List<CoreEntity> entities)
        {
            CoreEntity e = _contexts.core.invincibilityActiveEntity;
            e.flagDestroy = true;

            foreach (var v in _views)
            {
                // Passing 0 makes the indicator hide itself.
                v.invincibilityView.instance.UpdateIndicator(0);
            }
        }
    }
}
