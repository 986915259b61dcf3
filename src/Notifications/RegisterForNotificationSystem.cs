/*
 * Reacts to the meta NotificationRegister flag that NotificationService.RegisterForNotifications
 * sets once the player agrees to notifications.
 */
using System.Collections.Generic;
using Entitas;

namespace Zalvevex.Notifications
{
    public class RegisterForNotificationSystem : ReactiveSystem<MetaEntity>
    {
        public RegisterForNotificationSystem(Contexts contexts) : base(contexts.meta)
        {
            
        }
        
        protected override ICollector<MetaEntity> GetTrigger(IContext<MetaEntity> context)
        {
            return context.CreateCollector(MetaMatcher.NotificationRegister);
        }

        /// <summary>
        /// Rechecks the flag so that entities which lost it before execution are skipped.
        /// </summary>
        protected override bool Filter(MetaEntity entity)
        {
            return entity.isNotificationRegister;
        }

        /// <summary>
        /// Called when criteria are met
        /// </summary>
        /// <param name="entities"></param>
        protected override void Execute(List<MetaEntity> entities)
        {
        }
    }
}
