// Stand-in for the mobile notifications framework (NotificationFramework): keeps scheduled notifications in memory.
using System;
using System.Collections.Generic;

namespace NotificationFramework
{
    public interface IGameNotification
    {
        int? Id { get; set; }
        string Title { get; set; }
        string Body { get; set; }
        string Group { get; set; }
        DateTime? DeliveryTime { get; set; }
        string SmallIcon { get; set; }
        string LargeIcon { get; set; }
        bool ShouldAutoCancel { get; set; }
        int? BadgeNumber { get; set; }
    }

    public class GameNotification : IGameNotification
    {
        public int? Id { get; set; }
        public string Title { get; set; }
        public string Body { get; set; }
        public string Group { get; set; }
        public DateTime? DeliveryTime { get; set; }
        public string SmallIcon { get; set; }
        public string LargeIcon { get; set; }
        public bool ShouldAutoCancel { get; set; }
        public int? BadgeNumber { get; set; }
    }

    public class PendingNotification
    {
        public readonly IGameNotification Notification;
        public bool Reschedule;

        public PendingNotification(IGameNotification notification)
        {
            Notification = notification;
        }
    }

    public class NotificationsMgr
    {
        // Test knob: when true, CreateNotification returns null.
        public static bool CreateReturnsNull;

        private static NotificationsMgr s_Instance;
        private int nextId = 1;

        public static NotificationsMgr instance
        {
            get { return s_Instance ?? (s_Instance = new NotificationsMgr()); }
            set { s_Instance = value; }
        }

        public readonly List<PendingNotification> PendingNotifications = new List<PendingNotification>();

        public void Init()
        {
        }

        public IGameNotification CreateNotification()
        {
            return CreateReturnsNull ? null : new GameNotification();
        }

        // Assigns the next free id when none is set; a notification with the same id replaces the old one.
        public PendingNotification ScheduleNotification(IGameNotification notification)
        {
            if (!notification.Id.HasValue)
            {
                while (PendingNotifications.Exists(p => p.Notification.Id == nextId))
                {
                    nextId++;
                }
                notification.Id = nextId++;
            }
            CancelNotification(notification.Id.Value);
            PendingNotification pending = new PendingNotification(notification);
            PendingNotifications.Add(pending);
            return pending;
        }

        public void CancelNotification(int notificationId)
        {
            PendingNotifications.RemoveAll(p => p.Notification.Id == notificationId);
        }

        public void CancelAllNotifications()
        {
            PendingNotifications.Clear();
        }

        // Nothing is ever shown, so there is nothing to dismiss.
        public void DismissNotification(int notificationId)
        {
        }

        public void DismissAllNotifications()
        {
        }
    }
}
