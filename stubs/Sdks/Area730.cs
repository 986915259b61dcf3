// Stand-in for the Area730 Android local-notifications plugin: records what is scheduled until it is cancelled.
using System.Collections.Generic;

namespace Area730.Notifications {

    /// <summary>A built notification: its id and message.</summary>
    public class NotificationInstance {
        public int id;
        public string message;
    }

    public class NotificationBuilder {
        readonly NotificationInstance _n;

        /// <summary>
        /// Unlike the plugin, which builds every setting into the notification, this stub keeps
        /// only the id and message; the title, delay and icons are dropped.
        /// </summary>
        public NotificationBuilder(int id, string title, string message) {
            _n = new NotificationInstance { id = id, message = message };
        }

        public NotificationBuilder setDefaults(int defaults) { return this; }
        public NotificationBuilder setAlertOnlyOnce(bool value) { return this; }
        public NotificationBuilder setDelay(long delayMs) { return this; }
        public NotificationBuilder setLargeIcon(string icon) { return this; }
        public NotificationBuilder setSmallIcon(string icon) { return this; }
        public NotificationBuilder setAutoCancel(bool value) { return this; }
        public NotificationInstance build() { return _n; }
    }

    /// <summary>Record: the notifications pending by id.</summary>
    public static class AndroidNotifications {
        public static readonly Dictionary<int, NotificationInstance> scheduled = new Dictionary<int, NotificationInstance>();

        public static void scheduleNotification(NotificationInstance notification) { scheduled[notification.id] = notification; }

        public static void cancelNotification(int id) { scheduled.Remove(id); }
    }
}
