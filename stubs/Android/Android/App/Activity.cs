/*
 * Stand-in of Android.App.Activity (Mono.Android): a context with a content frame
 * (android.R.id.content) that its views hang in.
 */
using Android.Views;
using Android.Widget;

namespace Android.App
{
    public partial class Activity : Android.Content.Context
    {
        public Activity()
        {
            Content = new FrameLayout(this) { Id = Android.Resource.Id.Content };
        }

        /// <summary>The window's content frame.</summary>
        public FrameLayout Content { get; }

        public View FindViewById(int id) => Content.FindViewById(id);

        public T FindViewById<T>(int id) where T : View => Content.FindViewById<T>(id);

        /// <summary>Runs at once on the UI thread, else posts to its queue (as Android does).</summary>
        public void RunOnUiThread(System.Action action)
        {
            if (Android.Runtime.Host.IsUiThread)
                action();
            else
                Android.Runtime.Host.Post(action);
        }
    }
}

namespace Android
{
    public static partial class Resource
    {
        public static partial class Id
        {
            public const int Content = 16908290;
        }
    }
}
