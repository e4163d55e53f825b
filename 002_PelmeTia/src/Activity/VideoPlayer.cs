/*
 * Android screen whose only setup is inflating the video player layout when the activity is
 * created, using a theme without an action bar.
 */
using Android.App;
using Android.Graphics;
using Android.OS;
using Android.Support.V7.App;
using Android.Widget;

namespace PelmeTia.Activity
{
    [Android.App.Activity(Theme = "@style/AppTheme.NoActionBar")]
    public class VideoPlayer : AppCompatActivity
    {


        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Only the layout is set here, so no playback starts from this code.
            SetContentView(Resource.Layout.activity_video_player);
        }
    }
}
