/*
 * Stand-in of namespaces of Mono.Android and the bindings that the app's files name in a using but
 * call nothing of. Another assembly sees a namespace only through a type in it: each holds one
 * internal marker.
 */
namespace Android.Renderscripts { internal static class Namespace { } }
namespace Android.Text { internal static class Namespace { } }
namespace Android.Text.Method { internal static class Namespace { } }
namespace Android.Text.Util { internal static class Namespace { } }
namespace Android.Views.InputMethods { internal static class Namespace { } }
namespace Java.Util { internal static class Namespace { } }
namespace Firebase.Analytics { internal static class Namespace { } }
namespace Android.Support.V4.Graphics.Drawable { internal static class Namespace { } }
namespace Android.Gms.Extensions { internal static class Namespace { } }
namespace Com.Bumptech.Glide.Request.Transition { internal static class Namespace { } }
