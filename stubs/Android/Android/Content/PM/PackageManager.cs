/*
 * Stand-in of Android.Content.PM.PackageManager and PackageInfo (Mono.Android): the app's own
 * package with the version code of Properties/AndroidManifest.xml.
 */
using Android.Runtime;

namespace Android.Content.PM
{
    public enum PackageInfoFlags
    {
        None = 0,
    }

    public class PackageManager : Java.Lang.Object
    {
        internal static readonly PackageManager App = new PackageManager();

        /// <summary>
        /// Only the app's own package is found; flags are ignored, only VersionCode set.
        /// </summary>
        public PackageInfo GetPackageInfo(string packageName, PackageInfoFlags flags) => packageName == Host.PackageName
            ? new PackageInfo { VersionCode = Host.VersionCode } : throw new NameNotFoundException(packageName);

        public class NameNotFoundException : Java.Lang.Exception
        {
            public NameNotFoundException(string message) : base(message)
            {
            }
        }
    }

    public class PackageInfo : Java.Lang.Object
    {
        public int VersionCode { get; set; }
    }
}
