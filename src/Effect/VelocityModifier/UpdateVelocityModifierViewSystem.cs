using System.Collections.Generic;
using Entitas;

namespace Zalvevex.Effect.VelocityModifier
{
    /// <summary>
    /// Triggers particle feedback for new velocity requests. It must run before the consume system,
    /// which destroys the requests.
    /// </summary>
    public class UpdateVelocityModifierViewSystem:ReactiveSystem<RequestsEntity>
    {
        private readonly IGroup<CoreEntity> _views;

        public UpdateVelocityModifierViewSystem(Contexts contexts) : base(contexts.requests)
        {
            _views = contexts.core.GetGroup(CoreMatcher.VelocityModifierView);
        }

        protected override ICollector<RequestsEntity> GetTrigger(IContext<RequestsEntity> context)
        {
            return context.CreateCollector(RequestsMatcher.VelocityModifierRequest);
        }

        protected override bool Filter(RequestsEntity entity)
        {
            return entity.hasVelocityModifierRequest;
        }

        protected override void Execute(List<RequestsEntity> entities)
        {
            //No importa si son muchas requests.
            //El sistem ConsumeVelocityModifierSystem sume al mismo tiempo cada peticion y solo hay una vida de VelocityModifier activa a la vez.
            
            var entity = entities[0];
            
            foreach (var v in _views)
            {
                v.velocityModifierView.instance.VelocityModifierApplied(entity.velocityModifierRequest.value);
            }
        }
    }
}
