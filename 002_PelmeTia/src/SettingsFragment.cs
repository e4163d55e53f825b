/*
 * Shows the settings screen from an XML resource and reacts to preference changes. Those changes
 * subscribe to or unsubscribe from Firebase Cloud Messaging topics and switch the AppCompat night
 * mode. OnCreatePreferences sets which dependent entries start enabled, and the change listener
 * keeps them in step afterwards. The listener is registered only between OnResume and OnPause, so
 * changes written while the screen is paused are not handled here. Night-mode changes recreate the
 * hosting activity so the new theme is applied. Taps on two keyed entries either open another
 * activity or clear the app's cache directory.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V7.App;
using Android.Support.V7.Preferences;
using Android.Util;
using Android.Widget;
using Firebase.Messaging;
using Java.IO;

namespace PelmeTia
{
    public class SettingsFragment : PreferenceFragmentCompat, ISharedPreferencesOnSharedPreferenceChangeListener
    {
        public override void OnCreatePreferences(Bundle savedInstanceState, string rootKey)
        {
            SetPreferencesFromResource(Resource.Xml.settings, rootKey);

            // Visits each top-level entry; PickPreferenceObject descends into categories.
            for (int i = 0; i < PreferenceScreen.PreferenceCount; i++)
            {
                PickPreferenceObject(PreferenceScreen.GetPreference(i));
            }

            ISharedPreferences prefs = PreferenceManager.GetDefaultSharedPreferences(Application.Context);
            // An unset autonightmode counts as on, so on a fresh install the manual nightmode
            // switch starts disabled.
            if (prefs.GetBoolean("autonightmode", true))
            {
                Preference p = FindPreference("nightmode");
                p.Enabled = false;
            }
            // An unset content_update counts as off here, so the interval entry starts disabled
            // until content updates are switched on.
            if (!prefs.GetBoolean("content_update", false))
            {
                Preference p = FindPreference("notification_interval");
                p.Enabled = false;
            }
        }

        /// <summary>
        /// Recurses depth-first through category children. The check is an exact type match, so
        /// subclasses of PreferenceCategory are not descended into.
        /// </summary>
        void PickPreferenceObject(Preference p)
        {
            if (p.GetType() == typeof(PreferenceCategory))
            {
                PreferenceCategory pCat = p as PreferenceCategory;
                for (int i = 0; i < pCat.PreferenceCount; i++)
                {
                    PickPreferenceObject(pCat.GetPreference(i));
                }
            }
        }

        /// <summary>
        /// Runs after a preference value is written; the key picks the branch, and keys not listed
        /// here are ignored.
        /// </summary>
        public void OnSharedPreferenceChanged(ISharedPreferences sharedPreferences, string key)
        {
            if (key == "notification")
            {
                bool b = sharedPreferences.GetBoolean(key, true);
                if (b)
                {
                    // Each switch maps to its own topic: "notification" toggles one topic and
                    // "content_update" another, each subscribed when on and unsubscribed when off.
                    FirebaseMessaging.Instance.SubscribeToTopic("blackhack");
                    Log.Debug("Notification", "Subscribed to Notification Topic : notifications");
                }
                else
                {
                    FirebaseMessaging.Instance.UnsubscribeFromTopic("blackhack");
                    Log.Debug("Notification", "Unsubscribed from Notification Topic : notifications");
                }
            }
            else if (key == "content_update")
            {
                bool b = sharedPreferences.GetBoolean(key, true);
                // The interval entry is enabled exactly while content updates are on, matching the
                // initial state set in OnCreatePreferences.
                Preference p = FindPreference("notification_interval");
                if (b)
                {
                    FirebaseMessaging.Instance.SubscribeToTopic("blackhack_articles");
                    Log.Debug("Notification", "Subscribed to Notification Topic : new ");
                    p.Enabled = true;
                }
                else
                {
                    FirebaseMessaging.Instance.UnsubscribeFromTopic("blackhack_articles");
                    Log.Debug("Notification", "Unsubscribed from Notification Topic : new");
                    p.Enabled = false;
                }
            }
            else if (key == "autonightmode")
            {
                bool b = sharedPreferences.GetBoolean(key, true);
                if (b)
                {
                    // Automatic mode takes over the theme, so the manual nightmode switch is
                    // disabled while it is active.
                    AppCompatDelegate.DefaultNightMode = AppCompatDelegate.ModeNightAuto;
                    Preference p = FindPreference("nightmode");
                    p.Enabled = false;
                }
                else
                {
                    // When automatic mode is switched off, the stored manual choice is applied at
                    // once instead of leaving the theme on auto.
                    bool c = sharedPreferences.GetBoolean("nightmode", true);
                    if (c)
                        AppCompatDelegate.DefaultNightMode = AppCompatDelegate.ModeNightYes;
                    else
                        AppCompatDelegate.DefaultNightMode = AppCompatDelegate.ModeNightNo;

                    Preference p = FindPreference("nightmode");
                    p.Enabled = true;
                }
                // Recreating the activity is what makes the new DefaultNightMode visible on this
                // screen.
                RecreateFragment();
            }
            else if (key == "nightmode")
            {
                bool b = sharedPreferences.GetBoolean(key, true);
                if (b)
                {
                    AppCompatDelegate.DefaultNightMode = AppCompatDelegate.ModeNightYes;
                }
                else
                {
                    AppCompatDelegate.DefaultNightMode = AppCompatDelegate.ModeNightNo;
                }
                RecreateFragment();
            }
        }

        /// <summary>
        /// Requires the fragment to be hosted by a Settings activity.
        /// </summary>
        public void RecreateFragment()
        {
            (Activity as Settings).Recreate();
        }

        /// <summary>
        /// Handles taps on keyed entries, then always passes the click to the base class so its
        /// default handling still runs.
        /// </summary>
        public override bool OnPreferenceTreeClick(Preference preference)
        {
            switch (preference.Key)
            {
                case "more_apps":
                    StartActivity(new Intent(Application.Context, typeof(OurApps)));
                    break;

                case "cache":
                    Java.IO.File cacheDir = Application.Context.CacheDir;
                    // The toast reflects whether at least one file was deleted.
                    if (DeleteCache(cacheDir))
                        Toast.MakeText(Application.Context, "Cache Cleared", ToastLength.Short).Show();
                    else
                        Toast.MakeText(Application.Context, "Already optimised!", ToastLength.Short).Show();
                    break;
            }
            return base.OnPreferenceTreeClick(preference);
        }

        /// <summary>
        /// Deletes files recursively and returns true if any file in the tree was deleted.
        /// Directories are only listed, not deleted. For example, a cache holding a/x.tmp and an
        /// empty folder b returns true for x.tmp; a cache holding only empty folders returns false.
        /// </summary>
        bool DeleteCache(Java.IO.File dir)
        {
            if (dir != null && dir.IsDirectory)
            {
                string[] children = dir.List();
                bool deleted = false;
                for (int i = 0; i < children.Length; i++)
                {
                    if (DeleteCache(new Java.IO.File(dir, children[i])))
                        deleted = true;
                }
                return deleted;
            }
            else if (dir != null && dir.IsFile)
                return dir.Delete();

            return false;
        }

        public override void OnResume()
        {
            base.OnResume();
            // Registration here is paired with removal in OnPause, so the listener only lives
            // while the screen is in the foreground.
            PreferenceScreen.SharedPreferences.RegisterOnSharedPreferenceChangeListener(this);
        }

        public override void OnPause()
        {
            base.OnPause();
            PreferenceScreen.SharedPreferences.UnregisterOnSharedPreferenceChangeListener(this);
        }
    }
}
