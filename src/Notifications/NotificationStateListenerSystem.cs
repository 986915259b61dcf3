/*
 * Broadcasts each change of the notification state to every entity carrying a
 * NotificationStateListener, passing the enabled flag.
 */
using System.Collections.Generic;
using Entitas;

namespace Zalvevex.Notifications
{
    public class NotificationStateListenerSystem : ReactiveSystem<MetaEntity>
    {
        private readonly IGroup<MetaEntity> _listenersGroup;

        public NotificationStateListenerSystem(Contexts contexts) : base(contexts.meta)
        {
            _listenersGroup = contexts.meta.GetGroup(MetaMatcher.NotificationStateListener);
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
            // NotificationState is unique, so the collected list holds its single entity;
            // SingleEntity throws for any other count.
            var state = entities.SingleEntity();
            var notificationListeners = _listenersGroup.GetEntities();
            // Listeners are only called when the state is added or replaced, not when they
            // register.
            foreach (MetaEntity listenerEntity in notificationListeners)
            {
                listenerEntity.notificationStateListener.listener.NotificationStateChanged(state.notificationState
                    .notificationsEnabled);
            }
        }
    }
}
