/*
 * Stand-in of Android.App.Notification, NotificationChannel, NotificationManager and PendingIntent
 * (Mono.Android): Notify posts a notification into Host.Notifications and Host.Shown; channels are
 * kept in Host.Channels; a pending intent's Send starts its intents in order (Host.OpenNotification
 * is a user's tap on a notification).
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Runtime;

namespace Android.App
{
    [Flags]
    public enum NotificationFlags
    {
        AutoCancel = 16,
    }

    public enum NotificationImportance
    {
        Default = 3,
    }

    [Flags]
    public enum PendingIntentFlags
    {
        UpdateCurrent = 0x8000000,
    }

    /// <summary>A notification, as NotificationCompat.Builder.Build() fills it.</summary>
    public class Notification : Java.Lang.Object
    {
        public string ChannelId { get; set; }
        public int SmallIcon { get; set; }
        public string ContentTitle { get; set; }
        public string ContentText { get; set; }
        /// <summary>The big-text style's text, or the big-picture style's summary.</summary>
        public string BigText { get; set; }
        public Bitmap LargeIcon { get; set; }
        public Bitmap BigPicture { get; set; }
        public int Color { get; set; }
        public Android.Net.Uri Sound { get; set; }
        public long[] Vibrate { get; set; }
        public NotificationFlags Flags { get; set; }
        public PendingIntent ContentIntent { get; set; }

        public override string ToString() => "notification: " + ContentTitle + ((ContentText ?? BigText) is string t ? " - " + t : "");
    }

    public class NotificationChannel : Java.Lang.Object
    {
        public NotificationChannel(string id, string name, NotificationImportance importance)
        {
            Id = id;
            Name = name;
            Importance = importance;
        }

        public string Id { get; }
        public string Name { get; }
        public NotificationImportance Importance { get; }
        public string Description { get; set; }
    }

    public class NotificationManager : Java.Lang.Object
    {
        internal static readonly NotificationManager Instance = new NotificationManager();

        public static NotificationManager FromContext(Context context) => Instance;

        public void CreateNotificationChannel(NotificationChannel channel)
        {
            lock (Host.Channels)
                Host.Channels[channel.Id] = channel;
        }

        public void Notify(int id, Notification notification)
        {
            lock (Host.Notifications)
                Host.Notifications[id] = notification;
            Host.Show(notification);
        }
    }

    public sealed class PendingIntent : Java.Lang.Object
    {
        PendingIntent(Intent[] intents) => Intents = intents;

        public Intent[] Intents { get; }

        /// <summary>A null intent among them throws, as Android's does.</summary>
        public static PendingIntent GetActivities(Context context, int requestCode, Intent[] intents, PendingIntentFlags flags) =>
            System.Array.IndexOf(intents, null) < 0 ? new PendingIntent(intents) : throw new System.NullReferenceException("Attempt to invoke a method on a null Intent");

        /// <summary>Starts the intents in order, the last on top.</summary>
        public void Send()
        {
            foreach (var intent in Intents)
                Host.StartActivity(intent);
        }
    }
}
