/*
 * Top-level notification feature that runs the core systems before the UI systems.
 */
namespace Zalvevex.Notifications
{
    public class NotificationSystem : InjectableFeature 
    {
        public NotificationSystem(Contexts contexts) {
            Add(new NotificationCoreSystem(contexts));
            Add(new NotificationUiSystem(contexts));
        }
    }
}
