/*
 * Serializable entry, edited in the NotificationConfig list, that describes one Android
 * notification.
 */
using System;
using UnityEngine;

namespace Zalvevex.Notifications
{
    [Serializable]
    public class Notification
    {
        /// <summary>
        /// Lookup key: ScheduleNotification callers pass it, and SendNotifications resolves it
        /// through NotificationConfig.GetByName.
        /// </summary>
        [Tooltip("Friendly name for notification")] public string name;
        [Tooltip("Title of notification")] public string title;
        /// <summary>
        /// Treated as a localization key, unlike title, which is shown as written.
        /// </summary>
        [Tooltip("Message of notification")] public string message;
        [Tooltip("Text of ticker - android only")] public string ticker;
        [Tooltip("Id, must be unique - only android")] public int id;
        [Tooltip("Big icon - only android")] public string bigIcon;
        [Tooltip("Small icon - only android")] public string smallIcon;
    }
}
