/*
 * At startup, loads the saved notification choice into the meta context and cancels native
 * notifications left over from an earlier run.
 */
using Entitas;
using Zalvevex.Common;
using Zenject;

namespace Zalvevex.Notifications
{
    public class InitNotificationSystem : IInitializeSystem
    {
        private readonly Contexts _contexts;

        [Inject]
        private readonly NotificationService _notificationService;

        [Inject]
        private readonly IStorageService _storageService;

        public InitNotificationSystem(Contexts contexts)
        {
            _contexts = contexts;
        }

        public void Initialize()
        {
            // Defaults to enabled when nothing has been saved yet; NotificationStateSystem writes
            // the value back under the same key.
            var notificationsEnabled = _storageService.GetBool("tbs.notifications.enabled", true);
            _contexts.meta.ReplaceNotificationState(notificationsEnabled);
            _notificationService.CancelNotifications();
        }
    }
}
