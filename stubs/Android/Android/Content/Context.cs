/*
 * Stand-in of Android.Content.Context (Mono.Android): the base of activities and the application.
 */
namespace Android.Content
{
    public abstract partial class Context : Java.Lang.Object
    {
    }
}
