/*
 * Runs the app's main screen. On creation it loads remote config defaults and starts a fetch,
 * restores saved topic subscriptions and night mode, creates the notification channel, wires the
 * section and action buttons, then shows the Latest section. Section buttons swap a new fragment
 * into main_content_frame, and action buttons open other activities or show dialogs. Two start-up
 * checks come after the first section is shown: a background update check that may show ApkUpdate,
 * and a rating prompt driven by saved preferences. The remote config fetch ends in OnComplete,
 * because the activity passes itself as the listener.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Preferences;
using Android.Support.V7.App;
using Android.Util;
using Android.Views;
using Android.Gms.Tasks;
using Firebase.Messaging;
using Firebase.RemoteConfig;
using Newtonsoft.Json;
using Fragment = Android.Support.V4.App.Fragment;

namespace PelmeTia
{
    [Android.App.Activity(Label = "@string/app_name")]
    public class MainActivity : AppCompatActivity, IOnCompleteListener
    {
        public const string CHANNEL_ID = "pelmetia_notifications";
        const string TAG = "MainActivity";

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_main);

            // Defaults are set before the fetch, so config reads have values even when the fetch
            // fails or has not finished.
            FirebaseRemoteConfig.Instance.SetDefaults(Resource.Xml.remote_config_defaults);
            // Fetch(0) asks for values with a cache expiry of zero seconds, so each start goes to
            // the server; OnComplete receives the result.
            FirebaseRemoteConfig.Instance.Fetch(0).AddOnCompleteListener(this);
            JoinSavedSettings();
            CreateNotificationChannel();

            // Every id here must also be handled in Section_Click, or tapping it does nothing.
            int[] sections = { Resource.Id.navigation_latest, Resource.Id.navigation_explore, Resource.Id.navigation_popular, Resource.Id.navigation_creators, Resource.Id.navigation_videos };
            foreach (int id in sections)
            {
                FindViewById<View>(id).Click += Section_Click;
            }
            int[] actions = { Resource.Id.main_search, Resource.Id.main_favourites, Resource.Id.main_history, Resource.Id.main_notification, Resource.Id.drawer_settings, Resource.Id.drawer_share, Resource.Id.drawer_rate_us };
            foreach (int id in actions)
            {
                FindViewById<View>(id).Click += Action_Click;
            }

            // Latest is shown at every creation, including re-creation, because nothing here reads
            // savedInstanceState.
            ShowSection(new Latest());
            CheckForUpdate();
            OfferRating();
        }

        /// <summary>
        /// What SettingsFragment saves outlives the process: subscribe to the topics its switches
        /// keep on (and to config), and set the night mode from the saved switches.
        /// </summary>
        private void JoinSavedSettings()
        {
            var prefs = PreferenceManager.GetDefaultSharedPreferences(this);
            // The config topic is joined whatever the settings say.
            FirebaseMessaging.Instance.SubscribeToTopic("config");
            // A key that was never saved counts as on for notification and as off for
            // content_update.
            if (prefs.GetBoolean("notification", true))
            {
                FirebaseMessaging.Instance.SubscribeToTopic("blackhack");
            }
            if (prefs.GetBoolean("content_update", false))
            {
                FirebaseMessaging.Instance.SubscribeToTopic("blackhack_articles");
            }
            // autonightmode takes precedence, and nightmode is read only when it is off. Both
            // default to true, so an unsaved setup follows the automatic mode.
            if (prefs.GetBoolean("autonightmode", true))
                AppCompatDelegate.DefaultNightMode = AppCompatDelegate.ModeNightAuto;
            else if (prefs.GetBoolean("nightmode", true))
                AppCompatDelegate.DefaultNightMode = AppCompatDelegate.ModeNightYes;
            else
                AppCompatDelegate.DefaultNightMode = AppCompatDelegate.ModeNightNo;
        }

        /// <summary>
        /// Runs when the Fetch from OnCreate completes. Only a successful fetch is activated;
        /// otherwise the values active before, or the defaults, stay in use.
        /// </summary>
        public void OnComplete(Android.Gms.Tasks.Task task)
        {
            if (task.IsSuccessful)
            {
                FirebaseRemoteConfig.Instance.ActivateFetched();
            }
        }

        /// <summary>
        /// Each tap builds a new fragment, so a section starts fresh even when it is already shown.
        /// </summary>
        private void Section_Click(object sender, EventArgs e)
        {
            switch (((View)sender).Id)
            {
                case Resource.Id.navigation_latest:
                    ShowSection(new Latest());
                    break;
                case Resource.Id.navigation_explore:
                    ShowSection(new Explore());
                    break;
                case Resource.Id.navigation_popular:
                    ShowSection(new Popular());
                    break;
                case Resource.Id.navigation_creators:
                    ShowSection(new Creators());
                    break;
                case Resource.Id.navigation_videos:
                    ShowSection(new VideoLatest());
                    break;
            }
        }

        private void ShowSection(Fragment fragment)
        {
            // There is no AddToBackStack, so Back leaves the activity instead of returning to the
            // previous section.
            SupportFragmentManager.BeginTransaction().Replace(Resource.Id.main_content_frame, fragment).Commit();
        }

        /// <summary>
        /// Search, favourites, history, notifications and settings open their own activities. Share
        /// and rate show dialog fragments under the given tags.
        /// </summary>
        private void Action_Click(object sender, EventArgs e)
        {
            switch (((View)sender).Id)
            {
                case Resource.Id.main_search:
                    StartActivity(new Intent(this, typeof(Search)));
                    break;
                case Resource.Id.main_favourites:
                    StartActivity(new Intent(this, typeof(Favourites)));
                    break;
                case Resource.Id.main_history:
                    StartActivity(new Intent(this, typeof(History)));
                    break;
                case Resource.Id.main_notification:
                    StartActivity(new Intent(this, typeof(Notifications)));
                    break;
                case Resource.Id.drawer_settings:
                    StartActivity(new Intent(this, typeof(Settings)));
                    break;
                case Resource.Id.drawer_share:
                    new ShareApp().Show(SupportFragmentManager, "Share App");
                    break;
                case Resource.Id.drawer_rate_us:
                    new RatingDialog().Show(SupportFragmentManager, "Rating Dialog");
                    break;
            }
        }

        private void CreateNotificationChannel()
        {
            // Notification channels exist only from Android 8.0 (API 26), so older versions return
            // here.
            if (Build.VERSION.SdkInt < BuildVersionCodes.O)
            {
                return;
            }
            var channel = new NotificationChannel(CHANNEL_ID, GetString(Resource.String.app_name), NotificationImportance.Default)
            {
                Description = "New articles and news"
            };
            var notificationManager = (NotificationManager)GetSystemService(NotificationService);
            // Android keeps one channel per id, so creating it again at each start does not
            // duplicate it.
            notificationManager.CreateNotificationChannel(channel);
        }

        /// <summary>
        /// Shows ApkUpdate when the server's apk of this package is a later build than the installed one.
        /// </summary>
        private void CheckForUpdate()
        {
            // The request runs off the UI thread. The dialog is shown back on the UI thread
            // through RunOnUiThread.
            System.Threading.ThreadPool.QueueUserWorkItem(async o =>
            {
                try
                {
                    var result = await Services.GetApiService().ApkUpdateCheckByPackage(PackageName);
                    // The installed package's VersionCode is the number the server's apk is
                    // checked against.
                    int installed = PackageManager.GetPackageInfo(PackageName, 0).VersionCode;
                    if (result.success && result.apk.IsNewerThan(installed))
                    {
                        RunOnUiThread(() =>
                        {
                            var bundle = new Bundle();
                            // The apk object is passed to ApkUpdate as JSON under the argument key
                            // "apk", because the Bundle carries it as a string.
                            bundle.PutString("apk", JsonConvert.SerializeObject(result.apk));
                            var dialog = new ApkUpdate() { Arguments = bundle };
                            dialog.Show(SupportFragmentManager, "Apk Update");
                        });
                    }
                }
                catch (Exception e)
                {
                    // Any failure in the request or the comparison is only logged, and the user
                    // sees nothing.
                    Log.Debug(TAG, "Update check failed : " + e.Message);
                }
            });
        }

        /// <summary>
        /// The rating dialog (asked for by its rate action) comes back at each start once the user
        /// chose "maybe later" (rate_later, from 1, raised by each), until "never" sets rated.
        /// </summary>
        private void OfferRating()
        {
            var prefs = PreferenceManager.GetDefaultSharedPreferences(this);
            // The default of 1 never passes this test, so nothing appears until a stored
            // rate_later is above 1.
            if (!prefs.GetBoolean("rated", false) && prefs.GetInt("rate_later", 1) > 1)
            {
                new RatingDialog().Show(SupportFragmentManager, "Rating Dialog");
            }
        }
    }
}
