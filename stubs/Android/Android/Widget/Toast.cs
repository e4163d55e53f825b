/*
 * Stand-in of Android.Widget.Toast (Mono.Android): a short message; Show records it in Host.Shown.
 */
using Android.Content;
using Android.Runtime;

namespace Android.Widget
{
    public enum ToastLength
    {
        Short = 0,
        Long = 1,
    }

    public class Toast : Java.Lang.Object
    {
        Toast(string text, ToastLength duration)
        {
            Text = text;
            Duration = duration;
        }

        public string Text { get; }
        public ToastLength Duration { get; }

        /// <summary>
        /// Ignores the context, which Android's Toast keeps for showing the message.
        /// </summary>
        public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast(text, duration);

        public void Show() => Host.Show(this);

        public override string ToString() => "toast: " + Text;
    }
}
