/*
 * Stand-in of Android.Preferences.PreferenceManager (Mono.Android): the default shared
 * preferences are the run's one store (Host.Preferences).
 */
using Android.Content;
using Android.Runtime;

namespace Android.Preferences
{
    public class PreferenceManager : Java.Lang.Object
    {
        public static ISharedPreferences GetDefaultSharedPreferences(Context context) => Host.Preferences;
    }
}
