/*
 * Stand-in of Android.Util.Log and DisplayMetrics (Mono.Android): log lines go to Host.Logcat
 * (and stderr when ANDROID_LOG is set); the display has density 2.625.
 */
using Android.Runtime;

namespace Android.Util
{
    public static class Log
    {
        static int Write(char level, string tag, string msg)
        {
            Host.Log(level + "/" + tag + ": " + msg);
            return msg?.Length ?? 0;
        }

        public static int Debug(string tag, string msg) => Write('D', tag, msg);
        public static int Info(string tag, string msg) => Write('I', tag, msg);
    }

    /// <summary>Screen metrics; Density is a field, as the Java replacements read it.</summary>
    public class DisplayMetrics : Java.Lang.Object
    {
        public float Density = 2.625f;
    }
}
