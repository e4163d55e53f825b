/*
 * Stand-in of Android.Graphics.Drawables.Drawable, ColorDrawable and BitmapDrawable
 * (Mono.Android): what a view can show, with its colour or bitmap and alpha.
 */
using Android.Content.Res;

namespace Android.Graphics.Drawables
{
    public abstract class Drawable : Java.Lang.Object
    {
        public virtual int Alpha { get; set; } = 255;
    }

    public class ColorDrawable : Drawable
    {
        public ColorDrawable()
        {
        }

        public ColorDrawable(Color color) => Color = color;

        public Color Color { get; }

        public override string ToString() => "color " + Color;
    }

    public class BitmapDrawable : Drawable
    {
        public BitmapDrawable(Resources res, Bitmap bitmap) => Bitmap = bitmap;

        public Bitmap Bitmap { get; }

        public override string ToString() => Bitmap?.ToString() ?? "bitmap";
    }
}
