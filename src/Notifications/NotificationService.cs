/*
 * Keeps a schedule of local notifications in memory and hands it to the Android plugin only while
 * the application is paused. Callers add entries by config name and time through
 * ScheduleNotification, which moves times out of the configured quiet hours. On pause, each entry
 * is built and scheduled natively if notifications are enabled; on resume, every configured id is
 * cancelled again. It also raises the UI question flag and the meta register flag, and keeps in
 * storage whether the question was asked.
 */
using System;
using System.Collections.Generic;
using Area730.Notifications;
using Zalvevex.Common;
using Zenject;

namespace Zalvevex.Notifications
{
    public class NotificationService
    {
        [Inject]
        private readonly IApplicationEventService _applicationEventManager;
        /// <summary>
        /// Maps config names to fire times; scheduling the same name again replaces its earlier
        /// time.
        /// </summary>
        public Dictionary<string, DateTime> scheduledNotifications;

        private NotificationConfig _notificationConfig;
        private Contexts _contexts;
        private IStorageService _storageService;
        private LocalizationService _localizationService;

        /// <summary>
        /// Persisted, defaulting to false; RegisterForNotificationQuestionSystem sets it so the
        /// question is raised only once.
        /// </summary>
        public bool IsAsked
        {
            get { return _storageService.GetBool("tbs.notifications.ask", false); }
            set { _storageService.SetBool("tbs.notifications.ask", value); }
        }

        /// <summary>
        /// Zenject calls this after field injection, so _applicationEventManager is already set
        /// when the pause handler is added.
        /// </summary>
        [Inject]
        void Inject(Contexts contexts, NotificationConfig notificationConfig, IStorageService storageService, LocalizationService localizationService)
        {
            _contexts = contexts;
            _notificationConfig = notificationConfig;
            _storageService = storageService;
            _localizationService = localizationService;
            
            scheduledNotifications = new Dictionary<string, DateTime>();
            _applicationEventManager.ApplicationPause.Add(OnApplicationPause);
        }

        /// <summary>
        /// Does nothing once the question was asked; otherwise it sets the UI flag that
        /// RegisterForNotificationQuestionSystem reacts to.
        /// </summary>
        public void AskForNotifications()
        {
            if (IsAsked) return;
            _contexts.ui.isNotificationQuestion = true;
        }

        public void RegisterForNotifications()
        {
            _contexts.meta.isNotificationRegister = true;
        }

        /// <summary>
        /// Returns the end of the quiet window when aDate lies inside it, otherwise aDate
        /// unchanged. With start 22 and end 8 the window wraps midnight: 23:15 maps to 08:00 the
        /// next day, and 03:00 maps to 08:00 the same day. With start 1 and end 7, 04:30 maps to
        /// 07:00.
        /// </summary>
        private DateTime getSafeTimeEnd(DateTime aDate)
        {
            if (_notificationConfig.safeHoursStartTime > _notificationConfig.safeHoursEndTime)
            {
                if (aDate.Hour >= _notificationConfig.safeHoursStartTime)
                {
                    return new DateTime(aDate.Year, aDate.Month, aDate.Day)
                        .AddDays(1)
                        .AddHours(_notificationConfig.safeHoursEndTime);
                }

                if (aDate.Hour < _notificationConfig.safeHoursEndTime)
                {
                    return new DateTime(aDate.Year, aDate.Month, aDate.Day, _notificationConfig.safeHoursEndTime, 0, 0);
                }
            }
            else
            {
                if (aDate.Hour >= _notificationConfig.safeHoursStartTime &&
                    aDate.Hour < _notificationConfig.safeHoursEndTime)
                {
                    return new DateTime(aDate.Year, aDate.Month, aDate.Day, _notificationConfig.safeHoursEndTime, 0, 0);
                }
            }

            return aDate;
        }

        /// <summary>
        /// Counterpart of getSafeTimeEnd that returns the window start instead. With start 22 and
        /// end 8, 23:15 maps to 22:00 the same day and 03:00 to 22:00 the previous day; times
        /// outside the window come back unchanged.
        /// </summary>
        private DateTime getSafeTimeStart(DateTime aDate)
        {
            if (_notificationConfig.safeHoursStartTime > _notificationConfig.safeHoursEndTime)
            {
                if (aDate.Hour >= _notificationConfig.safeHoursStartTime)
                {
                    return new DateTime(aDate.Year, aDate.Month, aDate.Day, _notificationConfig.safeHoursStartTime, 0,
                        0);
                }

                if (aDate.Hour < _notificationConfig.safeHoursEndTime)
                {
                    return new DateTime(aDate.Year, aDate.Month, aDate.Day)
                        .AddDays(-1)
                        .AddHours(_notificationConfig.safeHoursStartTime);
                }
            }
            else
            {
                if (aDate.Hour >= _notificationConfig.safeHoursStartTime &&
                    aDate.Hour < _notificationConfig.safeHoursEndTime)
                {
                    return new DateTime(aDate.Year, aDate.Month, aDate.Day, _notificationConfig.safeHoursStartTime, 0,
                        0);
                }
            }

            return aDate;
        }

        /// <summary>
        /// Pushes fireAt past the quiet hours, but if that lands after latestSendTime it pulls the
        /// time back to the window start; a default latestSendTime disables this check. With quiet
        /// hours 22 to 8, fireAt 23:00 and latestSendTime 06:00 the next day give 22:00.
        /// </summary>
        public void ScheduleNotification(DateTime fireAt,
            string notification,
            DateTime latestSendTime = default(DateTime))
        {
            DateTime safeTime = getSafeTimeEnd(fireAt);

            if (latestSendTime != default(DateTime) && safeTime > latestSendTime)
            {
                safeTime = getSafeTimeStart(fireAt);
            }

            scheduledNotifications[notification] = safeTime;
        }

        public void CancelNotification(string notification)
        {
            scheduledNotifications.Remove(notification);
        }


        /// <summary>
        /// Cancels by every id in the config, whether or not that notification was scheduled.
        /// </summary>
        public void CancelNotifications()
        {
            foreach (var notification in _notificationConfig.notificationConfig)
            {
                AndroidNotifications.cancelNotification(notification.id);
            }
        }

        /// <summary>
        /// Native notifications exist only while paused: pausing sends the schedule if the player
        /// enabled notifications, and resuming cancels them so none fire during play.
        /// </summary>
        public void OnApplicationPause(bool pause)
        {
            if (pause)
            {
                if (!_contexts.meta.notificationState.notificationsEnabled) return;
                SendNotifications();
            }
            else
            {
                CancelNotifications();
            }
        }

        private void SendNotifications()
        {
            if (scheduledNotifications.Count <= 0) return;
            foreach (var scheduledNotificationKey in scheduledNotifications.Keys)
            {
                // GetByName throws for a key that is not in the config list.
                SendNotification(scheduledNotifications[scheduledNotificationKey],
                    _notificationConfig.GetByName(scheduledNotificationKey));
            }
        }

        /// <summary>
        /// Drops entries whose time has passed. Otherwise the delay is the seconds from now until
        /// fireAt plus 30, truncated and converted to milliseconds; a fireAt ten minutes ahead
        /// gives 630000.
        /// </summary>
        private void SendNotification(DateTime fireAt, Notification notification)
        {
            //не показуємо нотифікацію, якщо цей час вже пройшов
            if (fireAt < DateTime.Now) return;

            string message = _localizationService.GetLocalizedText(notification.message);
            string title = notification.title;

            long timePassed =
                (long) (fireAt.AddSeconds(
                            30) - //додаємо 30 секунд до часу, щоб нотифікацію відкладати у випадку, якщо користувач перезайшов у гру
                        DateTime.Now).TotalSeconds;

            NotificationBuilder builder = new NotificationBuilder(notification.id, title, message);
            builder.setDefaults(-1)
                .setAlertOnlyOnce(true)
                .setDelay(timePassed * 1000)
                .setLargeIcon(notification.bigIcon)
                .setSmallIcon(notification.smallIcon)
                .setAutoCancel(true);
            var n = builder.build();
            AndroidNotifications.scheduleNotification(n);
        }
    }
}
