/*
 * Stand-in of Android.Content.Res.AssetManager (Mono.Android): files of the app's Assets/ folder
 * (Typeface.CreateFromAsset reads them).
 */
using Android.Runtime;

namespace Android.Content.Res
{
    public sealed class AssetManager : Java.Lang.Object
    {
        internal static readonly AssetManager App = new AssetManager();

        internal static string PathOf(string fileName) => System.IO.Path.Combine(Host.AppDir ?? "", "Assets", fileName);
    }
}
