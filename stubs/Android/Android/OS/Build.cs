/*
 * Stand-in of Android.OS.Build and BuildVersionCodes (Mono.Android): the device runs Android 9 (API 28).
 */
namespace Android.OS
{
    public enum BuildVersionCodes
    {
        O = 26,
        P = 28,
    }

    public static class Build
    {
        public static class VERSION
        {
            public static BuildVersionCodes SdkInt => BuildVersionCodes.P;
        }
    }
}
