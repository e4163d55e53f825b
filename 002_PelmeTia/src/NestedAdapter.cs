/*
 * Drives a vertical feed of rows, one per MasterObject, in a list it shares with its caller and
 * changes in place. A row's type comes from its object: the progress flag first, then a non-empty
 * carousel, otherwise a horizontal list. For a list row, the inner adapter is picked by which
 * content list is set. The progress row is a MasterObject with progress set, kept last:
 * SetShowProgress removes it and adds it back, AddItem inserts before it, and each change sends an
 * item-level notification. The More label's tag holds the row position that OnClick uses to
 * perform the row's action.
 */
using System.Collections.Generic;
using Android.Support.V4.View;
using Android.Support.V7.App;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;

namespace PelmeTia
{
    /// <summary>
    /// A row per MasterObject, with its heading and subheading and what it holds:
    /// a carousel, article cards, categories, creators or videos. A progress row can follow the last one.
    /// A row with an action that can be performed shows "More", which performs it.
    /// </summary>
    public class NestedAdapter : RecyclerView.Adapter, View.IOnClickListener
    {
        /// <summary>
        /// These view-type codes are returned by GetItemViewType and checked in OnCreateViewHolder
        /// and OnBindViewHolder.
        /// </summary>
        const int VIEW_TYPE_PROGRESS = 0;
        const int VIEW_TYPE_CAROUSEL = 1;
        const int VIEW_TYPE_LIST = 2;

        /// <summary>
        /// This is the caller's own list, which AddItem and HandleProgress change directly.
        /// </summary>
        private List<MasterObject> mList;
        private AppCompatActivity mcontext;
        /// <summary>
        /// Passed on to the category, creator and video row adapters; article rows do not take it.
        /// </summary>
        private bool cardvisible;
        private bool progress;

        public NestedAdapter(List<MasterObject> list, AppCompatActivity context, bool cardvisibility = true)
        {
            mList = list;
            mcontext = context;
            cardvisible = cardvisibility;
        }

        /// <summary>
        /// If true the progress row is shown at the end of the list, otherwise it is removed
        /// </summary>
        public bool SetShowProgress
        {
            get
            {
                return progress;
            }
            set
            {
                progress = value;
                HandleProgress(value);
            }
        }

        /// <summary>
        /// Removing first keeps at most one progress row. Example: [A, B, P] set to true drops P
        /// and then adds it back as [A, B, P]; set to false, it gives [A, B].
        /// </summary>
        private void HandleProgress(bool progress)
        {
            int index = mList.FindIndex(x => x.progress);
            if (index >= 0)
            {
                mList.RemoveAt(index);
                NotifyItemRemoved(index);
            }
            if (progress)
            {
                mList.Add(new MasterObject() { progress = true });
                NotifyItemInserted(mList.Count - 1);
            }
        }

        /// <summary>
        /// Adds a row at the end, before the progress row if it is shown.
        /// </summary>
        public void AddItem(MasterObject item)
        {
            // Example: with [A, B, P] the index is 2, and adding C gives [A, B, C, P]. With [A, B]
            // the index is also 2, so C goes last.
            int index = mList.FindIndex(x => x.progress);
            if (index < 0)
            {
                index = mList.Count;
            }
            mList.Insert(index, item);
            NotifyItemInserted(index);
        }

        public void HideProgressAndAddItem(MasterObject item)
        {
            // The progress row is removed first, so the new item lands at the very end.
            SetShowProgress = false;
            AddItem(item);
        }

        public override int ItemCount
        {
            get { return mList.Count; }
        }

        public override int GetItemViewType(int position)
        {
            // Progress is checked first, so a progress object always gets the spinner row,
            // whatever else it holds.
            if (mList[position].progress)
            {
                return VIEW_TYPE_PROGRESS;
            }
            // A null or empty carousel falls through to a list row.
            if (mList[position].carousel != null && mList[position].carousel.Count > 0)
            {
                return VIEW_TYPE_CAROUSEL;
            }
            return VIEW_TYPE_LIST;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View itemView;
            if (viewType == VIEW_TYPE_PROGRESS)
            {
                itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.LayoutProgress, parent, false);
                return new ProgressView(itemView);
            }
            if (viewType == VIEW_TYPE_CAROUSEL)
            {
                itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.row_viewpager, parent, false);
                return new CarouselView(itemView)
                {
                    heading = itemView.FindViewById<TextView>(Resource.Id.row_recycler_card_heading),
                    pager = itemView.FindViewById<ViewPager>(Resource.Id.row_pager_viewpager)
                };
            }
            itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.row_recyclerview_with_card, parent, false);
            return new RowView(itemView)
            {
                heading = itemView.FindViewById<TextView>(Resource.Id.row_recycler_card_heading),
                subheading = itemView.FindViewById<TextView>(Resource.Id.row_recycler_card_subheading),
                more = itemView.FindViewById<TextView>(Resource.Id.row_recycler_card_more),
                recyclerView = itemView.FindViewById<RecyclerView>(Resource.Id.row_recycler_card_recyclerview)
            };
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            MasterObject item = mList[position];
            if (holder.ItemViewType == VIEW_TYPE_CAROUSEL)
            {
                CarouselView vholder = holder as CarouselView;
                SetText(vholder.heading, item.heading);
                // A new CarouselAdapter is made at every bind, and the pager jumps to its
                // InitPosition without animation.
                var carouselAdapter = new CarouselAdapter(item.carousel, mcontext);
                vholder.pager.Adapter = carouselAdapter;
                vholder.pager.SetCurrentItem(carouselAdapter.InitPosition, false);
            }
            else if (holder.ItemViewType == VIEW_TYPE_LIST)
            {
                RowView vholder = holder as RowView;
                SetText(vholder.heading, item.heading);
                SetText(vholder.subheading, item.subheading);
                // A new layout manager and inner adapter are set at every bind, so a recycled row
                // never keeps the previous row's content.
                vholder.recyclerView.SetLayoutManager(new LinearLayoutManager(mcontext, LinearLayoutManager.Horizontal, false));
                vholder.recyclerView.SetAdapter(AdapterFor(item));
                // An empty action hides More without a call. Otherwise PerformAction is called
                // here with true, and a null result hides More. OnClick repeats the call with
                // false.
                bool hasAction = !string.IsNullOrEmpty(item.action) && ActionPerformer.PerformAction(mcontext, item.action, item.action_id, true) != null;
                vholder.more.Visibility = hasAction ? ViewStates.Visible : ViewStates.Gone;
                // The tag holds the position at bind time, and OnClick reads it back to find the
                // item.
                vholder.more.Tag = position;
                vholder.more.SetOnClickListener(this);
            }
        }

        public void OnClick(View v)
        {
            MasterObject item = mList[(int)v.Tag];
            ActionPerformer.PerformAction(mcontext, item.action, item.action_id, false);
        }

        /// <summary>
        /// The adapter that shows what the row holds.
        /// </summary>
        private RecyclerView.Adapter AdapterFor(MasterObject item)
        {
            // Checks run in the order articles, categories, users, and the first non-null list
            // picks the adapter. Otherwise VideoListAdapter gets item.videos.
            if (item.articles != null)
            {
                return new MostViewedAdapter(item.articles, mcontext);
            }
            if (item.categories != null)
            {
                return new CategoryHorizontal(item.categories, mcontext, cardvisible);
            }
            if (item.users != null)
            {
                return new CreatorHorizontal(item.users, mcontext, cardvisible);
            }
            return new VideoListAdapter(item.videos, mcontext, cardvisible);
        }

        /// <summary>
        /// Null or empty text hides the view, so the row takes no space for it.
        /// </summary>
        private static void SetText(TextView view, string text)
        {
            view.Text = text;
            view.Visibility = string.IsNullOrEmpty(text) ? ViewStates.Gone : ViewStates.Visible;
        }

        public class ProgressView : RecyclerView.ViewHolder
        {
            public ProgressView(View view) : base(view)
            {
            }
        }

        public class CarouselView : RecyclerView.ViewHolder
        {
            public TextView heading { get; set; }
            public ViewPager pager { get; set; }

            public CarouselView(View view) : base(view)
            {
            }
        }

        public class RowView : RecyclerView.ViewHolder
        {
            public TextView heading { get; set; }
            public TextView subheading { get; set; }
            public TextView more { get; set; }
            public RecyclerView recyclerView { get; set; }

            public RowView(View view) : base(view)
            {
            }
        }
    }
}
