/*
 * Stand-in of Android.Widget.ImageView (Mono.Android): keeps what it was last given to show - a
 * Bitmap, a Drawable, or the URL an image loader (Glide) was asked to load.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;

namespace Android.Widget
{
    public class ImageView : Android.Views.View
    {
        public ImageView(Context context) : base(context)
        {
        }

        public ImageView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected ImageView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>What the view shows: a Bitmap, a Drawable, or a URL (string, set by Glide).</summary>
        public object Image { get; set; }

        public void SetImageBitmap(Bitmap bm) => Image = bm;
    }
}
