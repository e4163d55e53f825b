using Android.Content;
using Android.OS;
using Android.Support.V7.App;

namespace PelmeTia
{
    [Android.App.Activity(Label = "@string/app_name", MainLauncher = true)]
    public class Splash : AppCompatActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.splash);

            // Opened on top of a notification's screens: only step aside so that they show.
            if (!Intent.GetBooleanExtra("stop_continue", false))
            {
                StartActivity(new Intent(this, typeof(MainActivity)));
            }
            Finish();
        }
    }
}
