// Stand-in for Unity's Mobile Notifications package (Unity.Notifications.Android): there is no
// device to notify. A notification sent is recorded with its fire time and printed on standard
// error, as is cancelling those waiting.
using System;
using System.Collections.Generic;

namespace Unity.Notifications.Android
{
    public struct AndroidNotification
    {
        public string Title;
        public string Text;
        public DateTime FireTime;

        public AndroidNotification(string title, string text, DateTime fireTime)
        {
            Title = title;
            Text = text;
            FireTime = fireTime;
        }
    }

    public static class AndroidNotificationCenter
    {
        /// <summary>The notifications waiting to fire, in the order they were sent.</summary>
        public static readonly List<AndroidNotification> Scheduled = new List<AndroidNotification>();

        public static int SendNotification(AndroidNotification notification, string channelId)
        {
            Scheduled.Add(notification);
            Console.Error.WriteLine($"[Notifications] scheduled \"{notification.Title}: {notification.Text}\" at {notification.FireTime:yyyy-MM-dd HH:mm:ss}");
            return Scheduled.Count;
        }

        public static void CancelAllNotifications()
        {
            if (Scheduled.Count > 0)
                Console.Error.WriteLine($"[Notifications] {Scheduled.Count} cancelled");
            Scheduled.Clear();
        }
    }
}
