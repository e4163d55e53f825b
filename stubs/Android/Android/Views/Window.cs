/*
 * Stand-in of Android.Views.Window (Mono.Android): a dialog's window with its requested feature
 * and background.
 */
using Android.Graphics.Drawables;

namespace Android.Views
{
    public enum WindowFeatures
    {
        NoTitle = 1,
    }

    public class Window : Java.Lang.Object
    {
        public bool HasNoTitle { get; private set; }
        public Drawable Background { get; private set; }

        public bool RequestFeature(WindowFeatures featureId) => HasNoTitle |= featureId == WindowFeatures.NoTitle;

        public void SetBackgroundDrawable(Drawable drawable) => Background = drawable;
    }
}
