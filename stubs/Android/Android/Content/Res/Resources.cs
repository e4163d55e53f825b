/*
 * Stand-in of Android.Content.Res.Resources (Mono.Android): the app's strings and colours from Resources/values/*.xml, drawables as blank bitmaps of their image file's size,
 * display metrics - by id through the app's Resource class.
 */
using System.IO;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;

namespace Android.Content.Res
{
    public class Resources : Java.Lang.Object
    {
        internal static readonly Resources App = new Resources();

        public DisplayMetrics DisplayMetrics { get; } = new DisplayMetrics();

        public string GetString(int id) => Host.StringRes(id);

        /// <summary>The id of a resource by name and kind ("string", ...); 0 when none.</summary>
        public int GetIdentifier(string name, string defType, string defPackage) => Host.ResourceId(defType, name);

        public int GetColor(int id) => Host.ColorRes(id);

        public Drawable GetDrawable(int id)
        {
            var bytes = File.ReadAllBytes(Host.ResourceFile(id) ?? throw new NotFoundException("Drawable resource ID #0x" + id.ToString("x")));
            return new BitmapDrawable(this, BitmapFactory.DecodeByteArray(bytes, 0, bytes.Length));
        }

        public class NotFoundException : Java.Lang.RuntimeException
        {
            public NotFoundException(string message) : base(message)
            {
            }
        }
    }
}
