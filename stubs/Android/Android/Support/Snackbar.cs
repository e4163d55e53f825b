/*
 * Stand-in of Android.Support.Design.Widget.Snackbar (Xamarin.Android.Support.Design): a message
 * bar on a view's screen with a text, a duration and an optional action; Show records it where
 * the device's screen shows it, and TapAction is what a user's tap on the action does.
 */
using Android.Runtime;
using Android.Views;

namespace Android.Support.Design.Widget
{
    public sealed class Snackbar : Java.Lang.Object
    {
        public const int LengthIndefinite = -2;
        public const int LengthShort = -1;
        public const int LengthLong = 0;

        View.IOnClickListener action;

        Snackbar(View view, string text, int duration)
        {
            View = view;
            Text = text;
            Duration = duration;
        }

        public View View { get; }
        public string Text { get; }
        public int Duration { get; }
        public string ActionText { get; private set; }
        public bool IsShown { get; private set; }

        public static Snackbar Make(View view, string text, int duration) => new Snackbar(view, text, duration);

        public Snackbar SetAction(string text, View.IOnClickListener listener)
        {
            ActionText = text;
            action = listener;
            return this;
        }

        public void Show()
        {
            IsShown = true;
            Host.Show(this);
        }

        public void Dismiss() => IsShown = false;

        /// <summary>A user's tap on the action: runs the listener and dismisses the bar.</summary>
        public void TapAction()
        {
            action?.OnClick(View);
            Dismiss();
        }

        public override string ToString() => "snackbar: " + Text + (ActionText == null ? "" : " [" + ActionText + "]");
    }
}
