/*
 * Settings screen: inflates the settings layout and places a new SettingsFragment in its content
 * frame on first creation only, so a restored instance keeps the fragment it already has.
 */
using Android.OS;
using Android.Support.V7.App;

namespace PelmeTia
{
    [Android.App.Activity(Label = "Settings")]
    public class Settings : AppCompatActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.settings);

            // After Recreate the fragment comes back by itself.
            if (savedInstanceState == null)
            {
                SupportFragmentManager.BeginTransaction().Replace(Resource.Id.settings_content, new SettingsFragment()).Commit();
            }
        }
    }
}
