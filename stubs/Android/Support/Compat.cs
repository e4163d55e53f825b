/*
 * Stand-in of Xamarin.Android.Support.Compat's NotificationCompat (Builder and the big-text and
 * big-picture styles), NotificationManagerCompat (Notify posts through the host's
 * NotificationManager: Host.Notifications and Host.Shown, with the content PendingIntent that
 * Host.OpenNotification sends) and ShareCompat.IntentBuilder (a share chooser intent, which the
 * host records as sent to another app).
 */
using Android.App;
using Android.Content;
using Android.Graphics;

namespace Android.Support.V4.App
{
    public class NotificationCompat : Java.Lang.Object
    {
        public abstract class Style : Java.Lang.Object
        {
            internal abstract void Fill(Notification n);
        }

        public class BigTextStyle : Style
        {
            string text;

            public BigTextStyle BigText(string cs)
            {
                text = cs;
                return this;
            }

            internal override void Fill(Notification n) => n.BigText = text;
        }

        public class BigPictureStyle : Style
        {
            Bitmap picture;
            string summary;

            public BigPictureStyle BigPicture(Bitmap b)
            {
                picture = b;
                return this;
            }

            public BigPictureStyle SetSummaryText(string cs)
            {
                summary = cs;
                return this;
            }

            internal override void Fill(Notification n)
            {
                n.BigPicture = picture;
                n.BigText = summary;
            }
        }

        public class Builder : Java.Lang.Object
        {
            readonly Notification n = new Notification();
            Style style;

            /// <summary>
            /// This stub ignores the context and keeps only the channel id.
            /// NotificationCompat.Builder holds on to the context it is given.
            /// </summary>
            public Builder(Context context, string channelId)
            {
                n.ChannelId = channelId;
            }

            public Builder SetSmallIcon(int icon) { n.SmallIcon = icon; return this; }
            public Builder SetContentTitle(string title) { n.ContentTitle = title; return this; }
            public Builder SetContentText(string text) { n.ContentText = text; return this; }
            public Builder SetColor(int argb) { n.Color = argb; return this; }
            public Builder SetVibrate(long[] pattern) { n.Vibrate = pattern; return this; }
            public Builder SetSound(Android.Net.Uri sound) { n.Sound = sound; return this; }
            public Builder SetLargeIcon(Bitmap icon) { n.LargeIcon = icon; return this; }
            public Builder SetContentIntent(PendingIntent intent) { n.ContentIntent = intent; return this; }
            public Builder SetStyle(Style s) { style = s; return this; }

            public Builder SetAutoCancel(bool autoCancel)
            {
                n.Flags = autoCancel ? n.Flags | NotificationFlags.AutoCancel : n.Flags & ~NotificationFlags.AutoCancel;
                return this;
            }

            public Notification Build()
            {
                style?.Fill(n);
                return n;
            }
        }
    }

    public class NotificationManagerCompat : Java.Lang.Object
    {
        readonly Context context;

        NotificationManagerCompat(Context context)
        {
            this.context = context;
        }

        public static NotificationManagerCompat From(Context context) => new NotificationManagerCompat(context);

        public void Notify(int id, Notification notification) => NotificationManager.FromContext(context).Notify(id, notification);
    }

    public class ShareCompat : Java.Lang.Object
    {
        public class IntentBuilder : Java.Lang.Object
        {
            readonly Android.App.Activity activity;
            /// <summary>
            /// The intent carries only what the setters put on it. ShareCompat's IntentBuilder also
            /// adds the calling package and the calling activity as extras.
            /// </summary>
            readonly Intent intent = new Intent(Intent.ActionSend);
            string chooserTitle;

            IntentBuilder(Android.App.Activity activity)
            {
                this.activity = activity;
            }

            public static IntentBuilder From(Android.App.Activity launchingActivity) => new IntentBuilder(launchingActivity);

            public IntentBuilder SetType(string mimeType) { intent.SetType(mimeType); return this; }
            public IntentBuilder SetText(string text) { intent.PutExtra(Intent.ExtraText, text); return this; }
            public IntentBuilder SetSubject(string subject) { intent.PutExtra(Intent.ExtraSubject, subject); return this; }
            public IntentBuilder SetChooserTitle(string title) { chooserTitle = title; return this; }

            public void StartChooser() => activity.StartActivity(Intent.CreateChooser(intent, chooserTitle));
        }
    }
}
