/*
 * Stand-in of the framework's Android.Resource ids (Mono.Android): android.R.color values.
 */
namespace Android
{
    public static partial class Resource
    {
        public static class Color
        {
            public const int Transparent = 17170445;
        }
    }
}
