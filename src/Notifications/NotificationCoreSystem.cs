/*
 * Groups the core notification systems; the state system is added before the listener system, so
 * the choice is stored before listeners are told.
 */
namespace Zalvevex.Notifications
{
    public class NotificationCoreSystem : InjectableFeature 
    {
        public NotificationCoreSystem(Contexts contexts) {
            Add(new InitNotificationSystem(contexts));
            
            Add(new NotificationStateSystem(contexts));
            Add(new NotificationStateListenerSystem(contexts));
            Add(new RegisterForNotificationSystem(contexts));
        }
    }
}
