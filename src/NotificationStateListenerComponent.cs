/*
 * Holds a listener that NotificationStateListenerSystem calls whenever the notification state is
 * replaced.
 */
using Zalvevex.Notifications;

namespace Zalvevex
{
    [Meta]
    public class NotificationStateListenerComponent : Entitas.IComponent
    {
        public INotificationStateListener listener;
    }
}
