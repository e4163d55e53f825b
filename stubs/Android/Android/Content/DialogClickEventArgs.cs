/*
 * Stand-in of Android.Content.DialogClickEventArgs and DialogButtonType (Mono.Android): which
 * item (0..n-1) or button of a dialog was tapped.
 */
namespace Android.Content
{
    public enum DialogButtonType
    {
        Neutral = -3,
        Negative = -2,
        Positive = -1,
    }

    public class DialogClickEventArgs : System.EventArgs
    {
        public DialogClickEventArgs(int which) => Which = which;

        public int Which { get; }
    }
}
