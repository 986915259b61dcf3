// Stand-in for the Area730 Android local-notifications plugin: records what is scheduled and cancelled.
using System.Collections.Generic;

namespace Area730.Notifications {

    /// <summary>A built notification: the values set on the builder.</summary>
    public class NotificationInstance {
        public int id;
        public string title, message, largeIcon, smallIcon;
        public int defaults;
        public bool alertOnlyOnce, autoCancel;
        public long delayMs;
    }

    public class NotificationBuilder {
        readonly NotificationInstance _n;

        public NotificationBuilder(int id, string title, string message) {
            _n = new NotificationInstance { id = id, title = title, message = message };
        }

        public NotificationBuilder setDefaults(int defaults) { _n.defaults = defaults; return this; }
        public NotificationBuilder setAlertOnlyOnce(bool value) { _n.alertOnlyOnce = value; return this; }
        public NotificationBuilder setDelay(long delayMs) { _n.delayMs = delayMs; return this; }
        public NotificationBuilder setLargeIcon(string icon) { _n.largeIcon = icon; return this; }
        public NotificationBuilder setSmallIcon(string icon) { _n.smallIcon = icon; return this; }
        public NotificationBuilder setAutoCancel(bool value) { _n.autoCancel = value; return this; }
        public NotificationInstance build() { return _n; }
    }

    /// <summary>Record: the notifications pending by id, and every id cancelled.</summary>
    public static class AndroidNotifications {
        public static readonly Dictionary<int, NotificationInstance> scheduled = new Dictionary<int, NotificationInstance>();
        public static readonly List<int> cancelled = new List<int>();

        public static void scheduleNotification(NotificationInstance notification) { scheduled[notification.id] = notification; }

        public static void cancelNotification(int id) {
            scheduled.Remove(id);
            cancelled.Add(id);
        }
    }
}
