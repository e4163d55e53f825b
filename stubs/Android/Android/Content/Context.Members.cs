/*
 * Stand-in of Android.Content.Context's members (Mono.Android): the loaded app's resources,
 * assets, package name and manager, cache folder and notification service, and starting
 * activities - all served by the Host.
 */
using Android.App;
using Android.Content.PM;
using Android.Content.Res;
using Android.Runtime;

namespace Android.Content
{
    public abstract partial class Context
    {
        public const string NotificationService = "notification";

        public Resources Resources => Resources.App;
        public AssetManager Assets => AssetManager.App;
        public string PackageName => Host.PackageName;
        public PackageManager PackageManager => PackageManager.App;

        /// <summary>The run's cache folder (in the run's temporary folder).</summary>
        public Java.IO.File CacheDir => new Java.IO.File(System.IO.Path.Combine(Host.TempDir, "cache"));

        public string GetString(int resId) => Resources.GetString(resId);

        public virtual void StartActivity(Intent intent) => Host.StartActivity(intent);

        public Java.Lang.Object GetSystemService(string name) => name == NotificationService ? NotificationManager.Instance : null;
    }
}
