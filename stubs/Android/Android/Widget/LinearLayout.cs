/*
 * Stand-in of Android.Widget.LinearLayout and RelativeLayout (Mono.Android): view groups that
 * hold their children (the stand-in does no measuring).
 */
using Android.Content;
using Android.Util;

namespace Android.Widget
{
    public class LinearLayout : Android.Views.ViewGroup
    {
        public LinearLayout(Context context) : base(context)
        {
        }

        public LinearLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }

    public class RelativeLayout : Android.Views.ViewGroup
    {
        public RelativeLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }
}
