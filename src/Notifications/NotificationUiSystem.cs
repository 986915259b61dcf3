/*
 * UI-side notification feature, holding only the question system.
 */
namespace Zalvevex.Notifications
{
    public class NotificationUiSystem : InjectableFeature 
    {
        public NotificationUiSystem(Contexts contexts) {
            Add(new RegisterForNotificationQuestionSystem(contexts));
        }
    }
}
