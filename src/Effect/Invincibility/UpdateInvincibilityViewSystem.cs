/*
 * Sends the current kills-left count to every invincibility view each time KillsLeft is added or
 * replaced on the active invincibility entity.
 */
using System.Collections.Generic;
using Entitas;
using Zalvevex.Combat;
using Zenject;

namespace Zalvevex.Effect.Invincibility
{
    public class UpdateInvincibilityViewSystem:ReactiveSystem<CoreEntity>
    {
        private readonly IGroup<CoreEntity> _views;

        public UpdateInvincibilityViewSystem(Contexts contexts) : base(contexts.core)
        {
            _views = contexts.core.GetGroup(CoreMatcher.InvincibilityView);
        }

        protected override ICollector<CoreEntity> GetTrigger(IContext<CoreEntity> context)
        {
            // A replacement counts as adding, so each decrement from DecreaseKillsLeftSystem
            // reaches the views.
            return context.CreateCollector(CoreMatcher.KillsLeft);
        }

        protected override bool Filter(CoreEntity entity)
        {
            return entity.isInvincibilityActive;
        }

        protected override void Execute(List<CoreEntity> entities)
        {
            // Only the unique invincibility entity passes the filter, so a single entity is
            // expected.
            var entity = entities.SingleEntity();
            foreach (var v in _views)
            {
                v.invincibilityView.instance.UpdateIndicator(entity.killsLeft.value);
            }
        }
    }
}
