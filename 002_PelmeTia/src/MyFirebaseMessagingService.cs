/*
 * Handles incoming Firebase messages according to the topic they were sent to. Article messages
 * rebuild an Article from the payload and show a notification that opens it, unless one was
 * already shown within the user's chosen interval. Config messages with update set to "true" force
 * a Remote Config fetch, whose completion arrives in OnComplete. The third topic stores the
 * message in Realm and shows a text notification whose tap target comes from ActionPerformer. Both
 * notification paths use a random id, so new notifications appear beside older ones instead of
 * replacing them.
 */
using System;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Media;
using Android.Support.V4.App;
using Android.Support.V4.Content;
using Android.Util;
using Firebase.Messaging;
using Android.Support.V7.Preferences;
using Firebase.RemoteConfig;
using Android.Gms.Tasks;
using Android.Widget;
using Android.Net;
using System.Net;
using Newtonsoft.Json;
using System.Collections.Generic;
using Realms;

namespace PelmeTia
{
    [Service]
    [IntentFilter(new[] { "com.google.firebase.MESSAGING_EVENT" })]
    public class MyFirebaseMessagingService : FirebaseMessagingService, IOnCompleteListener
    {
        const string TAG = "MyFirebaseMsgService";
        // Set in ForceUpdateRemoteConfig and read in OnComplete, so a fetch must be started before
        // its completion can activate anything.
        FirebaseRemoteConfig firebaseRemoteConfig;

        // Android reads this as an initial delay followed by alternating vibrate and pause
        // lengths, in milliseconds.
        long[] vibrationPattern = new long[] { 100, 200, 300, 400, 500, 400, 300, 200 };

        public override void OnMessageReceived(RemoteMessage message)
        {
            Log.Debug(TAG, "From: " + message.From);
            SendNotification(message.Data, message.From);
        }

        // Messages from any other sender are dropped. Each payload key read below must be present,
        // because the dictionary indexer throws KeyNotFoundException for a missing key.
        private void SendNotification(IDictionary<string, string> data, string sender)
        {
            if (sender == "/topics/blackhack_articles")
            {
                Intent intent = new Intent(this, typeof(ArticleView));
                Article article = new Article();
                article._id = data["_id"];
                article.title = data["title"];
                article.thumbnail = data["thumbnail"];
                article.date = Convert.ToDateTime(data["date"]);
                article.views = Convert.ToInt32(data["views"]);

                var articleJson = JsonConvert.SerializeObject(article);

                intent.PutExtra("article", articleJson);
                intent.AddFlags(ActivityFlags.ClearTop);

                // The "notification" field is passed as the title argument and data["title"] as
                // the body, so the article title becomes the notification text shown under the app
                // name.
                ShowNotification(intent, data["notification"], data["title"], data["thumbnail"]);
            }
            else if (sender == "/topics/config")
            {
                if (data["update"] == "true")
                {
                    ForceUpdateRemoteConfig();
                }
            }
            else if (sender == "/topics/blackhack")
            {
                using Realm rm = Realm.GetInstance();
                using (Transaction t = rm.BeginWrite())
                {
                    // With update: true, Realm overwrites an object that has the same primary key
                    // instead of throwing, so a resent _id replaces the stored record. receivedAt
                    // holds UTC ticks.
                    rm.Add(new NotificationDB()
                    {
                        _id = data["_id"],
                        title = data["title"],
                        body = data["body"],
                        color = data["color"],
                        action = data["action"],
                        action_id = data["action_id"],
                        receivedAt = DateTime.UtcNow.Ticks
                    }, update: true);
                    t.Commit();
                }
                // The returned intent may be null; ShowNotificationForPelmeTia then sets no tap
                // target.
                Intent actionintent = ActionPerformer.PerformAction(this, data["action"], data["action_id"], true);

                ShowNotificationForPelmeTia(data["title"], data["body"], actionintent);
            }
        }

        private void ShowNotificationForPelmeTia(string title, string body, Intent actionintent)
        {
            var rand = new Random();
            // The random id also serves as the PendingIntent request code, so separate
            // notifications keep separate pending intents under UpdateCurrent.
            var notificationId = rand.Next();

            var pendingIntent = actionintent == null ? null : PendingIntent.GetActivities(this, notificationId, new[] { actionintent }, PendingIntentFlags.UpdateCurrent);

            var defaultSoundUri = RingtoneManager.GetDefaultUri(RingtoneType.Notification);

            // No content text is set, so the body appears only through this style's expanded text.
            NotificationCompat.BigTextStyle bigstyle = new NotificationCompat.BigTextStyle();
            bigstyle.BigText(body);

            var notificationBuilder = new NotificationCompat.Builder(this, MainActivity.CHANNEL_ID)
                .SetSmallIcon(Resource.Drawable.icon)
                .SetContentTitle(title)
                .SetAutoCancel(true)
                .SetColor(new Color(ContextCompat.GetColor(this, Resource.Color.colorPrimary)))
                .SetVibrate(vibrationPattern)
                .SetStyle(bigstyle)
                .SetSound(defaultSoundUri);

            if (actionintent != null) {
                notificationBuilder.SetContentIntent(pendingIntent);
            }

            var notificationManager = NotificationManagerCompat.From(this);

            notificationManager.Notify(notificationId, notificationBuilder.Build());
        }

        private void ForceUpdateRemoteConfig()
        {
            firebaseRemoteConfig = FirebaseRemoteConfig.Instance;
            // A cache expiration of 0 seconds makes the fetch go to the server instead of reusing
            // cached values; the service itself receives the result as listener.
            firebaseRemoteConfig.Fetch(0).AddOnCompleteListener(this);
        }

        void ShowNotification(Intent intent, string title, string body, string thumbnail)
        {
            var prefs = PreferenceManager.GetDefaultSharedPreferences(Application.Context);
            // When no time is stored, the default is DateTime.MinValue, so the first notification
            // passes the check.
            var lastNotificationTick = prefs.GetLong("lastNotificationTime", DateTime.MinValue.Ticks);
            var last_notified_at = new DateTime(lastNotificationTick);
            // The interval is stored as a string of whole hours and parsed here; a non-numeric
            // value throws FormatException. Example: a notification last shown at 10:00 with "3"
            // gives a target of 13:00, so a message at 12:00 is dropped and one at 13:30 is shown.
            // With "0" the target equals the last time, so nothing is suppressed.
            var notification_interval = int.Parse(prefs.GetString("notification_interval", "0"));
            var target_time = last_notified_at.AddHours(notification_interval);

            if (target_time.Ticks > DateTime.Now.Ticks)
            {
                Log.Debug("Notification", "Received before target time ignoring!");
                return;
            }
            Log.Debug("Notification", "Interval Check pass showing notification");

            var rand = new Random();
            var notificationId = rand.Next();

            Bitmap thumbnailBitmap;
            if (thumbnail != null)
            {
                thumbnailBitmap = GetBitmapFromURL(thumbnail);
            }
            else
            {
                thumbnailBitmap = null;
            }

            Intent mainIntent = new Intent(this, typeof(MainActivity));
            Intent splashIntent = new Intent(this, typeof(Splash));
            splashIntent.PutExtra("stop_continue", true);

            // Android stacks these activities in order. Tapping opens the splash intent on top,
            // with the article view and the main activity beneath it for back navigation.
            var pendingIntent = PendingIntent.GetActivities(this, notificationId,
                new[] { mainIntent, intent, splashIntent },
                PendingIntentFlags.UpdateCurrent);

           
            var defaultSoundUri = RingtoneManager.GetDefaultUri(RingtoneType.Notification);

            var notificationBuilder = new NotificationCompat.Builder(this, MainActivity.CHANNEL_ID)
                .SetSmallIcon(Resource.Drawable.icon)
                .SetContentTitle(GetString(Resource.String.app_name))
                .SetContentText(body)
                .SetAutoCancel(true)
                .SetColor(new Color(ContextCompat.GetColor(this, Resource.Color.colorPrimary)))
                .SetVibrate(vibrationPattern)
                .SetSound(defaultSoundUri)
                .SetLargeIcon(thumbnailBitmap)
                .SetContentIntent(pendingIntent);

            // The expanded big-picture style, with the body as its summary, is used only when a
            // thumbnail was actually downloaded.
            if (thumbnailBitmap != null)
            {
                notificationBuilder.SetStyle(
                    new NotificationCompat.BigPictureStyle()
                        .BigPicture(thumbnailBitmap)
                        .SetSummaryText(body)
                    );
            }

            var notificationManager = NotificationManagerCompat.From(this);

            notificationManager.Notify(notificationId, notificationBuilder.Build());

            var editor = prefs.Edit();
            // Saved in local ticks to match the DateTime.Now comparison above, and written only
            // after a notification has been posted.
            editor.PutLong("lastNotificationTime", DateTime.Now.Ticks);
            editor.Apply();
        }

        // Downloads synchronously on the calling thread. An empty response or any exception yields
        // null, and the notification is then shown without an image.
        private Bitmap GetBitmapFromURL(string urlstring)
        {
            try
            {
                using (var webClient = new WebClient())
                {
                    var imageBytes = webClient.DownloadData(urlstring);
                    if (imageBytes != null && imageBytes.Length > 0)
                    {
                        return BitmapFactory.DecodeByteArray(imageBytes, 0, imageBytes.Length);
                    }
                    return null;
                }
            }
            catch (Exception ex)
            {
                Log.Debug("Firebase Messaging Service", ex.StackTrace);
                return null;
            }
        }

        public void OnComplete(Android.Gms.Tasks.Task task)
        {
            if (task.IsSuccessful)
            {
                firebaseRemoteConfig.ActivateFetched();
                Toast.MakeText(this, "Configuration Updated", ToastLength.Short).Show();
            }
        }
    }
}
