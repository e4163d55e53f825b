/*
 * Stand-in of Android.Graphics.Typeface.CreateFromAsset (Mono.Android): a font from the app's
 * assets; a missing font file throws "Font asset not found" as on Android.
 */
using Android.Content.Res;

namespace Android.Graphics
{
    public sealed partial class Typeface
    {
        public static Typeface CreateFromAsset(AssetManager mgr, string path)
        {
            if (!System.IO.File.Exists(AssetManager.PathOf(path)))
                throw new Java.Lang.RuntimeException("Font asset not found " + path);
            return new Typeface(path, TypefaceStyle.Normal);
        }
    }
}
