/*
 * Stand-in of Android.Widget.TextView, Button and EditText (Mono.Android): a view with a text,
 * a hint, a typeface and a text colour.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;

namespace Android.Widget
{
    public class TextView : Android.Views.View
    {
        public TextView(Context context) : base(context)
        {
        }

        public TextView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected TextView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public string Text { get; set; } = "";
        public string Hint { get; set; }
        public Typeface Typeface { get; private set; }
        public Color? TextColor { get; private set; }

        /// <summary>
        /// Ignores style, which Android applies to the typeface to make it bold or italic.
        /// </summary>
        public void SetTypeface(Typeface tf, TypefaceStyle style) => Typeface = tf;

        public void SetTextColor(Color color) => TextColor = color;
    }

    public class Button : TextView
    {
        public Button(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }

    public class EditText : TextView
    {
        public EditText(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }
}
