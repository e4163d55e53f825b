/*
 * Stand-in of three small view libraries: SpinKit's SpinKitView (an animated progress view: here
 * a plain view with its visibility), hdodenhof's CircleImageView (an ImageView) and amulyakhare's
 * TextDrawable (a letter tile that holds its text, colour and shape, built by its builder).
 */
using Android.Content;
using Android.Runtime;
using Android.Util;

namespace Com.Github.Ybq.SpinKit
{
    [Register("com/github/ybq/android/spinkit/SpinKitView", DoNotGenerateAcw = true)]
    public class SpinKitView : Android.Views.View
    {
        public SpinKitView(Context context) : base(context)
        {
        }

        public SpinKitView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }
}

namespace DE.Hdodenhof.CircleImageView
{
    [Register("de/hdodenhof/circleimageview/CircleImageView", DoNotGenerateAcw = true)]
    public class CircleImageView : Android.Widget.ImageView
    {
        public CircleImageView(Context context) : base(context)
        {
        }

        public CircleImageView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }
}

namespace AmulyaKhare.TextDrawableLib
{
    public class TextDrawable : Android.Graphics.Drawables.Drawable
    {
        TextDrawable(string text, int color, bool round)
        {
            Text = text;
            Color = color;
            IsRound = round;
        }

        public string Text { get; }
        public int Color { get; }
        public bool IsRound { get; }

        public static Builder InvokeBuilder() => new Builder();

        public override string ToString() => (IsRound ? "round" : "rect") + " tile \"" + Text + "\" #" + Color.ToString("x8");

        /// <summary>The library's shape and config builders in one (size and border do not change what it holds).</summary>
        public sealed class Builder : Java.Lang.Object
        {
            bool upperCase;

            public Builder BeginConfig() => this;
            public Builder EndConfig() => this;
            public Builder FontSize(int size) => this;
            public Builder WithBorder(int thickness) => this;

            public Builder ToUpperCase()
            {
                upperCase = true;
                return this;
            }

            public TextDrawable BuildRect(string text, int color) => new TextDrawable(upperCase ? text?.ToUpperInvariant() : text, color, false);

            public TextDrawable BuildRound(string text, int color) => new TextDrawable(upperCase ? text?.ToUpperInvariant() : text, color, true);
        }
    }
}
