/*
 * Static helpers that schedule, cancel and dismiss local notifications through
 * NotificationFramework.NotificationsMgr, plus calls into an Android Java class about battery
 * optimization. The short overloads fill in auto-cancel true with no badge or id. The minute and
 * second variants turn a delay into a DateTime based on DateTime.Now. Every overload ends in the
 * full SendNotification. One Java object is created on first use and shared by the battery
 * helpers, each of which logs and swallows exceptions.
 */
using System;
using UnityEngine;

public class NotificationsUtils
{
    static AndroidJavaObject m_ibo_ajc = null;
    public static int SendNotification(string title, string body, DateTime deliveryTime, string channelId)
    {
        return SendNotification(title, body, deliveryTime, channelId, true, null, null);
    }
    public static int SendNotification(string title, string body, DateTime deliveryTime, string channelId, bool shouldAutoCancel, int? badgeNumber = null, int? id = null, bool reschedule = true, string smallIcon = null, string largeIcon = null)
    {
        // If the manager gives back no notification, this logs and returns 0, the same value
        // returned below when no id ends up set.
        var m_Notification = NotificationFramework.NotificationsMgr.instance.CreateNotification();
        if (m_Notification == null)
        {
            UnityEngine.Debug.LogError("IGameNotification Create Failure!!!");
            return 0;
        }
        m_Notification.Title = title;
        m_Notification.Body = body;
        m_Notification.Group = channelId;
        m_Notification.DeliveryTime = deliveryTime;
        m_Notification.SmallIcon = smallIcon;
        m_Notification.LargeIcon = largeIcon;
        m_Notification.ShouldAutoCancel = shouldAutoCancel;
        // Badge and id are written only when given; otherwise the notification keeps the values it
        // was created with.
        if (badgeNumber != null)
        {
            m_Notification.BadgeNumber = badgeNumber;
        }
        if (id != null)
        {
            m_Notification.Id = id;
        }
        // Reschedule is set on the object that ScheduleNotification returns, while the id is read
        // from m_Notification after scheduling.
        var notification = NotificationFramework.NotificationsMgr.instance.ScheduleNotification(m_Notification);
        notification.Reschedule = reschedule;
        if (!m_Notification.Id.HasValue)
            return 0;
        return m_Notification.Id.Value;
    }

    public static int SendNotificationByMinutes(string title, string body, int minutes, string channelId)
    {
        return SendNotificationByMinutes(title, body, minutes, channelId, true, null, null);
    }
    public static int SendNotificationByMinutes(string title, string body, int minutes, string channelId, bool shouldAutoCancel, int? badgeNumber = null, int? id = null, bool reschedule = true, string smallIcon = null, string largeIcon = null)
    {
        // DateTime.Now is local time; for example, 90 minutes from 10:00 gives delivery at 11:30.
        return SendNotification(title, body, DateTime.Now.AddMinutes(minutes), channelId, shouldAutoCancel, badgeNumber, id, reschedule, smallIcon, largeIcon);
    }

    public static int SendNotificationBySeconds(string title, string body, int seconds, string channelId)
    {
        return SendNotificationBySeconds(title, body, seconds, channelId, true, null, null);
    }
    public static int SendNotificationBySeconds(string title, string body, int seconds, string channelId, bool shouldAutoCancel, int? badgeNumber = null, int? id = null, bool reschedule = true, string smallIcon = null, string largeIcon = null)
    {
        return SendNotification(title, body, DateTime.Now.AddSeconds(seconds), channelId, shouldAutoCancel, badgeNumber, id, reschedule, smallIcon, largeIcon);
    }

    public static void CancelNotification(int notificationId)
    {
        NotificationFramework.NotificationsMgr.instance.CancelNotification(notificationId);
    }

    public static void CancelAllNotifications()
    {
        NotificationFramework.NotificationsMgr.instance.CancelAllNotifications();
    }

    public static void DismissNotification(int notificationId)
    {
        NotificationFramework.NotificationsMgr.instance.DismissNotification(notificationId);
    }

    public static void DismissAllNotifications()
    {
        NotificationFramework.NotificationsMgr.instance.DismissAllNotifications();
    }


    /// <summary>
    /// Creates the Java object on first use and caches it. If construction throws, the error is
    /// logged and null is returned, and the next access tries again because the field is still
    /// null.
    /// </summary>
    private static AndroidJavaObject ibo_ajc
    {
        get
        {
            try
            {
                if (m_ibo_ajc == null)
                {
                    m_ibo_ajc = new AndroidJavaObject("com.unity.ignore_battery_optimization.Unity2Android");
                }
                return m_ibo_ajc;
            }
            catch (Exception e)
            {
                Debug.LogError(e.ToString());
            }
            return null;
        }
    }
    public static void IgnoreBatteryOptimization()
    {
        try
        {
            // Does nothing when the Java object could not be created.
            ibo_ajc?.Call("IgnoreBattery");
        }
        catch (Exception e)
        {
            Debug.LogError(e.ToString());
        }
    }
    public static bool GetHasIgnored()
    {
        try
        {
            // Returns false both when the Java object is unavailable and when the call throws.
            if (ibo_ajc != null)
                return ibo_ajc.Call<bool>("GetHasIgnored");
        }
        catch (Exception e)
        {
            Debug.LogError(e.ToString());
        }
        return false;
    }
    public static void EnterBattery()
    {
        try
        {
            ibo_ajc?.Call("EnterBattery");
        }
        catch (Exception e)
        {
            Debug.LogError(e.ToString());
        }
    }
}
