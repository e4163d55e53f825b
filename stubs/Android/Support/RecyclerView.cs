/*
 * Stand-in of Android.Support.V7.Widget.RecyclerView (Xamarin.Android.Support.v7.RecyclerView) and
 * CardView (Xamarin.Android.Support.v7.CardView). The list lays out EVERY item through its adapter
 * (GetItemViewType, OnCreateViewHolder, OnBindViewHolder) on the UI thread once it has an adapter
 * and a layout manager, and again after each Notify*; the item views are its children.
 * Scrolling: the device calls ScrollToEnd(); the layout manager then shows the last window of
 * items and the scroll listeners get OnScrolled, more than once, as a fling delivers them. Visible positions: a window of VisibleWindow (10)
 * items starting at the first visible position (0 until scrolled).
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Android.Support.V7.Widget
{
    using View = Android.Views.View;

    [Register("android/support/v7/widget/RecyclerView", DoNotGenerateAcw = true)]
    public class RecyclerView : ViewGroup
    {
        Adapter adapter;
        LayoutManager layout;
        readonly List<OnScrollListener> scrollListeners = new List<OnScrollListener>();
        readonly List<ViewHolder> holders = new List<ViewHolder>();
        int layoutPending;

        public RecyclerView(Context context) : base(context)
        {
        }

        public RecyclerView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        /// <summary>The holders of the laid-out items, in adapter order.</summary>
        public IReadOnlyList<ViewHolder> Holders => holders;

        public void SetAdapter(Adapter value)
        {
            adapter?.Lists.Remove(this);
            adapter = value;
            adapter?.Lists.Add(this);
            RequestItemLayout();
        }

        public void SetLayoutManager(LayoutManager value)
        {
            if (layout != null)
                layout.Owner = null;
            layout = value;
            if (layout != null)
                layout.Owner = this;
            RequestItemLayout();
        }

        public void AddOnScrollListener(OnScrollListener listener) => scrollListeners.Add(listener);

        public void SmoothScrollToPosition(int position) => layout?.ScrollTo(position);

        /// <summary>A layout pass is posted to the UI thread (several requests make one pass), as on Android.</summary>
        internal void RequestItemLayout()
        {
            if (System.Threading.Interlocked.Exchange(ref layoutPending, 1) == 0)
                Host.Post(() =>
                {
                    layoutPending = 0;
                    LayoutItems();
                });
        }

        /// <summary>Lays out every item now: one holder per position, created and bound by the adapter.</summary>
        public void LayoutItems()
        {
            RemoveAllViews();
            holders.Clear();
            if (adapter == null || layout == null)
                return;
            var count = adapter.ItemCount;
            for (var i = 0; i < count; i++)
            {
                var type = adapter.GetItemViewType(i);
                var holder = adapter.OnCreateViewHolder(this, type);
                holder.ItemViewType = type;
                holder.AdapterPosition = i;
                adapter.OnBindViewHolder(holder, i);
                holders.Add(holder);
                AddView(holder.ItemView);
            }
        }

        /// <summary>The user scrolls the list to its end (device): the last items come into view and the scroll listeners hear of it twice, as the last item appears and then shows whole.</summary>
        public void ScrollToEnd()
        {
            Host.Run(() =>
            {
                if (layout == null)
                    return;
                var before = layout.FindFirstVisibleItemPosition();
                layout.ScrollTo(layout.ItemCount - 1);
                var moved = Math.Max(1, layout.FindFirstVisibleItemPosition() - before) * Height;
                var horizontal = layout is LinearLayoutManager l && l.Orientation == LinearLayoutManager.Horizontal;
                foreach (var step in new[] { moved, 1 })
                    foreach (var listener in scrollListeners.ToArray())
                        listener.OnScrolled(this, horizontal ? step : 0, horizontal ? 0 : step);
            });
        }

        public abstract class Adapter : Java.Lang.Object
        {
            internal readonly List<RecyclerView> Lists = new List<RecyclerView>();

            public abstract int ItemCount { get; }

            public virtual int GetItemViewType(int position) => 0;

            public abstract ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType);

            public abstract void OnBindViewHolder(ViewHolder holder, int position);

            void Changed()
            {
                foreach (var list in Lists.ToArray())
                    list.RequestItemLayout();
            }

            public void NotifyDataSetChanged() => Changed();
            public void NotifyItemInserted(int position) => Changed();
            public void NotifyItemRangeInserted(int positionStart, int itemCount) => Changed();
            public void NotifyItemRemoved(int position) => Changed();
            public void NotifyItemRangeChanged(int positionStart, int itemCount) => Changed();
        }

        public abstract class ViewHolder : Java.Lang.Object
        {
            protected ViewHolder(View itemView)
            {
                ItemView = itemView ?? throw new ArgumentNullException(nameof(itemView));
            }

            public View ItemView { get; }
            public int ItemViewType { get; internal set; }
            public int AdapterPosition { get; internal set; } = -1;
        }

        public abstract class LayoutManager : Java.Lang.Object
        {
            internal RecyclerView Owner;

            /// <summary>Items on the screen at once.</summary>
            public const int VisibleWindow = 10;

            int first;

            /// <summary>The adapter's item count.</summary>
            public int ItemCount => Owner?.adapter?.ItemCount ?? 0;

            /// <summary>The views on the screen: the visible window.</summary>
            public int ChildCount => ItemCount == 0 ? 0 : FindLastVisibleItemPosition() - FindFirstVisibleItemPosition() + 1;

            public int FindFirstVisibleItemPosition() => ItemCount == 0 ? -1 : Math.Min(first, ItemCount - 1);

            public int FindLastVisibleItemPosition() => ItemCount == 0 ? -1 : Math.Min(FindFirstVisibleItemPosition() + VisibleWindow, ItemCount) - 1;

            internal void ScrollTo(int position)
            {
                if (position < first)
                    first = Math.Max(0, position);
                else if (position >= first + VisibleWindow)
                    first = position - VisibleWindow + 1;
            }
        }

        public abstract class OnScrollListener : Java.Lang.Object
        {
            public virtual void OnScrolled(RecyclerView recyclerView, int dx, int dy)
            {
            }
        }
    }

    public class LinearLayoutManager : RecyclerView.LayoutManager
    {
        public const int Horizontal = 0;
        public const int Vertical = 1;

        public LinearLayoutManager(Context context) : this(context, Vertical, false)
        {
        }

        public LinearLayoutManager(Context context, int orientation, bool reverseLayout)
        {
            Orientation = orientation;
        }

        public int Orientation { get; }
    }

    [Register("android/support/v7/widget/CardView", DoNotGenerateAcw = true)]
    public class CardView : FrameLayout
    {
        public CardView(Context context) : base(context)
        {
        }

        public CardView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public float CardElevation { get; set; }
        public bool UseCompatPadding { get; set; }
        public float Radius { get; set; }
        public int CardBackgroundColor { get; private set; }

        public void SetCardBackgroundColor(int color) => CardBackgroundColor = color;
    }
}
