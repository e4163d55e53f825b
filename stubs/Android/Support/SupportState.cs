/*
 * The support libraries' and Firebase's per-run state, as part of the stand-in host (no public
 * Android API): Host.Reset forgets it with the rest of the run (night mode, remote config, topic
 * subscriptions, instance-id token, fragments kept for a recreated activity).
 */
namespace Android.Runtime
{
    public static partial class Host
    {
        static void ResetSupport()
        {
            Android.Support.V7.App.AppCompatDelegate.DefaultNightMode = Android.Support.V7.App.AppCompatDelegate.ModeNightFollowSystem;
            Android.Support.V4.App.FragmentActivity.ForgetSaved();
            Firebase.RemoteConfig.FirebaseRemoteConfig.Reset();
            lock (Firebase.Messaging.FirebaseMessaging.Topics)
                Firebase.Messaging.FirebaseMessaging.Topics.Clear();
            Firebase.Iid.FirebaseInstanceId.Instance.Renew();
        }
    }
}
