/*
 * Saves the notification choice to storage whenever the unique NotificationState component is
 * added or replaced, so InitNotificationSystem can restore it on the next start.
 */
using System.Collections.Generic;
using Entitas;
using Zalvevex.Common;
using Zenject;

namespace Zalvevex.Notifications
{
    public class NotificationStateSystem : ReactiveSystem<MetaEntity>
    {
        [Inject]
        private readonly IStorageService _storageService;

        public NotificationStateSystem(Contexts contexts) : base(contexts.meta)
        {
        }

        protected override ICollector<MetaEntity> GetTrigger(IContext<MetaEntity> context)
        {
            return context.CreateCollector(MetaMatcher.NotificationState);
        }

        protected override bool Filter(MetaEntity entity)
        {
            return entity.hasNotificationState;
        }

        protected override void Execute(List<MetaEntity> entities)
        {
            var state = entities.SingleEntity();
            // Uses the same key that InitNotificationSystem reads; changing one without the other
            // loses the saved choice.
            _storageService.SetBool("tbs.notifications.enabled", state.notificationState.notificationsEnabled);
        }
    }
}
