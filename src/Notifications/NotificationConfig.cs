/*
 * Asset holding the quiet-hour bounds and the notification list, with lookup of entries by name.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Zalvevex.Notifications
{
    [CreateAssetMenu(menuName = "Config/Notification Config")]
    public class NotificationConfig : ScriptableObject
    {
        /// <summary>
        /// Hours of day from 0 to 23, compared with DateTime.Hour; a start greater than the end
        /// means the quiet window wraps past midnight.
        /// </summary>
        public int safeHoursStartTime;
        public int safeHoursEndTime;

        public int earlyMatchEndTime;
        public int lateMatchEndTime;

        public List<Notification> notificationConfig = new List<Notification>();

        private Dictionary<string, Notification> _notificationMap = new Dictionary<string, Notification>();

        /// <summary>
        /// The map is rebuilt on every GetByName call; when names are duplicated, the last list
        /// entry wins.
        /// </summary>
        public void Init()
        {
            foreach (Notification notification in notificationConfig)
            {
                _notificationMap[notification.name] = notification;
            }
        }

        public Notification GetByName(string name)
        {
            Init();
            // An unknown name throws KeyNotFoundException.
            return _notificationMap[name];
        }
    }
}
