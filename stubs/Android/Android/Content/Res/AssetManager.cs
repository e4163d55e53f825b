/*
 * Stand-in of Android.Content.Res.AssetManager (Mono.Android): files of the app's Assets/ folder;
 * a missing asset throws Java.IO.FileNotFoundException as on Android.
 */
using System.IO;
using Android.Runtime;

namespace Android.Content.Res
{
    public sealed class AssetManager : Java.Lang.Object
    {
        internal static readonly AssetManager App = new AssetManager();

        internal static string PathOf(string fileName) => System.IO.Path.Combine(Host.AppDir ?? "", "Assets", fileName);

        public Stream Open(string fileName) => File.Exists(PathOf(fileName)) ? File.OpenRead(PathOf(fileName)) : throw new Java.IO.FileNotFoundException(fileName);
    }
}
