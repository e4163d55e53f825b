/*
 * Stand-in of Xamarin.Android.Support.v4 widgets: SwipeRefreshLayout (the device pulls it with
 * PullToRefresh(), which raises Refresh), ViewPager with PagerAdapter (the current page is
 * instantiated through the adapter on the UI thread, after the adapter or the page is set; the
 * device turns pages with SetCurrentItem), and ContextCompat (colours and drawables from the
 * app's resources).
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Support.V4.Widget
{
    [Register("android/support/v4/widget/SwipeRefreshLayout", DoNotGenerateAcw = true)]
    public class SwipeRefreshLayout : ViewGroup
    {
        public SwipeRefreshLayout(Context context) : base(context)
        {
        }

        public SwipeRefreshLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public bool Refreshing { get; set; }

        public event EventHandler Refresh;

        /// <summary>The user pulls the list down (device): the spinner shows and Refresh is raised.</summary>
        public void PullToRefresh()
        {
            Host.Run(() =>
            {
                Refreshing = true;
                Refresh?.Invoke(this, EventArgs.Empty);
            });
        }
    }
}

namespace Android.Support.V4.View
{
    using View = Android.Views.View;

    [Register("android/support/v4/view/ViewPager", DoNotGenerateAcw = true)]
    public class ViewPager : ViewGroup
    {
        PagerAdapter adapter;
        int current;
        int populatePending;
        (int Position, Java.Lang.Object Page)? shown;

        public ViewPager(Context context) : base(context)
        {
        }

        public ViewPager(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public PagerAdapter Adapter
        {
            get => adapter;
            set
            {
                DestroyShown();
                if (adapter != null)
                    adapter.Pager = null;
                adapter = value;
                if (adapter != null)
                    adapter.Pager = this;
                current = 0;
                RequestPopulate();
            }
        }

        /// <summary>The page on the screen.</summary>
        public int CurrentItem => current;

        /// <summary>Turns to a page (the device's swipe too): that page is instantiated on the UI thread.</summary>
        public void SetCurrentItem(int item, bool smoothScroll)
        {
            var count = adapter?.Count ?? 0;
            current = count == 0 ? 0 : Math.Max(0, Math.Min(item, count - 1));
            RequestPopulate();
        }

        internal void RequestPopulate()
        {
            if (System.Threading.Interlocked.Exchange(ref populatePending, 1) == 0)
                Host.Post(() =>
                {
                    populatePending = 0;
                    Populate();
                });
        }

        void DestroyShown()
        {
            if (shown is { } s && adapter != null)
                adapter.DestroyItem(this, s.Position, s.Page);
            shown = null;
        }

        /// <summary>Instantiates the current page (and destroys the one it replaces).</summary>
        void Populate()
        {
            if (adapter == null || adapter.Count == 0)
            {
                DestroyShown();
                return;
            }
            if (shown is { } s && s.Position == current && !adapter.Stale)
                return;
            adapter.Stale = false;
            DestroyShown();
            shown = (current, adapter.InstantiateItem(this, current));
        }
    }

    public abstract class PagerAdapter : Java.Lang.Object
    {
        internal ViewPager Pager;
        internal bool Stale;

        public abstract int Count { get; }

        public abstract bool IsViewFromObject(View view, Java.Lang.Object @object);

        public virtual Java.Lang.Object InstantiateItem(ViewGroup container, int position) => throw new NotSupportedException("Required method InstantiateItem was not overridden");

        public virtual void DestroyItem(ViewGroup container, int position, Java.Lang.Object @object) => throw new NotSupportedException("Required method DestroyItem was not overridden");

        public void NotifyDataSetChanged()
        {
            Stale = true;
            Pager?.RequestPopulate();
        }
    }
}

namespace Android.Support.V4.Content
{
    public static class ContextCompat
    {
        public static int GetColor(Context context, int id) => context.Resources.GetColor(id);

        public static Android.Graphics.Drawables.Drawable GetDrawable(Context context, int id) => context.Resources.GetDrawable(id);
    }
}
