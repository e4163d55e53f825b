/*
 * Two RecyclerView adapters. One binds videos into rows of thumbnail, title, duration and author
 * with age, plus an optional loading footer; the other binds creators into circular portraits with
 * names. The video adapter keeps its footer as a placeholder Video with the progress flag set, in
 * the same list as the real videos, so ItemCount, GetItemViewType and positions all count it.
 * SetShowProgress removes or re-appends that placeholder. Both adapters are their rows' click
 * listener: binding stores each row's position in the clicked view's Tag, and OnClick reads the
 * item back from the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Support.V7.App;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using Com.Bumptech.Glide;
using Com.Bumptech.Glide.Request;
using Com.Github.Ybq.SpinKit;
using Newtonsoft.Json;
using DE.Hdodenhof.CircleImageView;
using AmulyaKhare.TextDrawableLib;
using Android.Support.V4.Content;
using Android.Support.V4.View;

namespace PelmeTia
{
    public class VideoListAdapter : RecyclerView.Adapter, View.IOnClickListener
    {
        private AppCompatActivity mcontext;

        private List<Video> mVideos = new List<Video>();

        private const int VIEW_TYPE_REST = 1;
        private const int VIEW_TYPE_REST_AUTHOR = 2;
        private const int VIEW_TYPE_PROGRESS = 3;

        private Typeface tfbold, tfnormal;

        /// <summary>
        /// Text tile built from the defaulttext string on the side_nav_bar color, which Glide shows
        /// as both the placeholder and the error image for thumbnails.
        /// </summary>
        private Drawable drawable;

        Color secondaryColor;

        private bool cardvisible;
        /// <summary>
        /// Backing value of SetShowProgress; it only records the last value set, while
        /// HandleProgress works from the list itself.
        /// </summary>
        private bool progress;

        /// <summary>
        /// If true the progress item is shown at the end of the list, otherwise it is removed
        /// </summary>
        public bool SetShowProgress
        {
            get => progress;
            // Every set acts, even when the value is unchanged: setting true again still moves the
            // footer to the end.
            set
            {
                progress = value;
                HandleProgress(value);
            }
        }


        public VideoListAdapter(ListVideo mList, AppCompatActivity context, bool cardvisibility = true)
        {
            mVideos = mList;
            mcontext = context;
            cardvisible = cardvisibility;

            tfbold = Typeface.CreateFromAsset(Application.Context.Assets, "fonts/AlegreyaSansMedium.ttf");
            tfnormal = Typeface.CreateFromAsset(Application.Context.Assets, "fonts/AlegreyaSansLight.ttf");

            drawable = TextDrawable.InvokeBuilder()
                .BeginConfig()
                .FontSize(30)
                .WithBorder(10)
                .EndConfig()
                .BuildRect(context.Resources.GetString(Resource.String.defaulttext), new Color(ContextCompat.GetColor(mcontext, Resource.Color.side_nav_bar)));


            secondaryColor = new Color(ContextCompat.GetColor(mcontext, Resource.Color.websiteColor));
        }

        /// <summary>
        /// Finds the first placeholder by its flag, with FindIndex giving -1 when there is none,
        /// and removes it before anything is added, so a shown footer ends up last. Example: three
        /// videos and a footer (count 4), shown again: remove at 3, notify 3 removed, append a new
        /// placeholder at 3, notify 3 inserted.
        /// </summary>
        private void HandleProgress(bool progress)
        {
            int postion = mVideos.FindIndex(x => x.progress == true);

            if (progress)
            {
                if (postion >= 0)
                {
                    // Each list change is followed by the notify call for the same index, in the
                    // same order, so RecyclerView's positions match the list.
                    mVideos.RemoveAt(postion);
                    NotifyItemRemoved(postion);
                }

                mVideos.Add(new Video
                {
                    progress = progress
                });

                NotifyItemInserted(mVideos.Count - 1);
            }
            else
            {
                if (postion >= 0)
                {
                    mVideos.RemoveAt(postion);
                    NotifyItemRemoved(postion);
                }
            }
        }

        /// <summary>
        /// Two layouts: the spinner footer for the progress type, and the video row for every other
        /// type. The found views are stored on the holder so that binding does no lookups.
        /// </summary>
        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View view;

            if (viewType == VIEW_TYPE_PROGRESS)
            {
                view = LayoutInflater.FromContext(parent.Context).Inflate(Resource.Layout.LayoutProgress, parent, false);

                SpinKitView progress = view.FindViewById<SpinKitView>(Resource.Id.progress);

                FooterView footerview = new FooterView(view)
                {
                    progress = progress
                };

                return footerview;
            }
            else
            {
                view = LayoutInflater.FromContext(parent.Context).Inflate(Resource.Layout.Loading_Horizontal_List, parent, false);

                ImageView mimageview = view.FindViewById<ImageView>(Resource.Id.mThumbnail);
                TextView mname = view.FindViewById<TextView>(Resource.Id.mTitle);
                TextView mdetail = view.FindViewById<TextView>(Resource.Id.creator);
                View divider = view.FindViewById<View>(Resource.Id.mDivider);
                CardView card = view.FindViewById<CardView>(Resource.Id.post_Card);
                TextView mMore = view.FindViewById<TextView>(Resource.Id.mMore);
                TextView mDuration = view.FindViewById<TextView>(Resource.Id.duration);

                RestAuthorItemView item = new RestAuthorItemView(view)
                {
                    title = mname,
                    mthumb = mimageview,
                    post_card = card,
                    divider = divider,
                    detail = mdetail,
                    mMore = mMore,
                    mDuration = mDuration,
                };

                return item;
            }
        }

        /// <summary>
        /// Footer rows get nothing bound; only VIEW_TYPE_REST rows are filled, from the video at
        /// this position.
        /// </summary>
        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            if (holder.ItemViewType == VideoListAdapter.VIEW_TYPE_PROGRESS)
            {
                FooterView view = holder as FooterView;
            }
            else
            {
                if (holder.ItemViewType == VIEW_TYPE_REST)
                {
                    RestAuthorItemView view = holder as RestAuthorItemView;
                    view.title.Text = mVideos[position].title;
                    // Minutes and seconds are each padded to two digits: min 3 and sec 7 give
                    // "03:07"; a value over 99 keeps all its digits, so min 125 gives "125:07".
                    view.mDuration.Text = mVideos[position].duration.min.ToString("00") + ":" + mVideos[position].duration.sec.ToString("00");

                    // The "small" URL from ImageUrlOptimizer is loaded, with the text tile shown
                    // while loading and on failure; Thumbnail(0.2f) first shows the same image at
                    // a fifth of its size.
                    Glide.With(mcontext)
                        .Load(ImageUrlOptimizer.OptimizedUrlForArticle(mVideos[position].thumbnail, "small"))
                        .Apply(new RequestOptions().Placeholder(drawable).Error(drawable))
                        .Thumbnail(0.2f)
                        .Into(view.mthumb);

                    // Reads for example "author • 3 hours ago", with the age coming from
                    // TimeConversion.
                    string authorAndDate = mVideos[position].author + " • " + mVideos[position].addedAt.TimeConversion();
                    view.detail.Text = authorAndDate;
                    // Video rows are drawn flat whatever the card setting: no elevation, no compat
                    // padding and square corners.
                    view.post_card.CardElevation = 0;
                    view.post_card.UseCompatPadding = false;
                    view.post_card.Radius = 0;

                    // ItemCount counts the footer too, so while it is shown the last video still
                    // gets a divider. Example: three videos and a footer give ItemCount 4; the
                    // video at 2 is below 3, so its divider shows.
                    if (position < ItemCount - 1)
                    {
                        view.divider.Visibility = ViewStates.Visible;
                    }
                    else
                    {
                        view.divider.Visibility = ViewStates.Gone;
                    }

                    view.title.SetTypeface(tfbold, TypefaceStyle.Normal);
                    view.detail.SetTypeface(tfnormal, TypefaceStyle.Normal);

                    // The row's position goes into the Tag of both click targets, and OnClick
                    // reads it back as the list index. This is why InsertItems rebinds the rows
                    // after an insert.
                    view.mMore.SetOnClickListener(this);
                    view.mMore.Tag = position;

                    view.post_card.SetOnClickListener(this);
                    view.post_card.Tag = position;
                }
            }
        }

        public override int GetItemViewType(int position)
        {
            if (mVideos[position].progress)
                return VIEW_TYPE_PROGRESS;
            else
                return VIEW_TYPE_REST;
        }

        public override int ItemCount
        {
            get => mVideos.Count;
        }

        /// <summary>
        /// Add items to the end of list !
        /// </summary>
        /// <param name="additionalItems"> Additional item to add into existing list </param>
        public void addItems(List<Video> additionalItems)
        {
            // New items are appended after any footer, and the footer is then moved behind them.
            // Example: three videos and a footer (count 4) plus two videos: count becomes 6, range
            // 4 to 5 is notified, and the footer leaves 3 and returns at 5.
            mVideos.AddRange(additionalItems);
            int position = mVideos.Count - additionalItems.Count;
            NotifyItemRangeInserted(position, additionalItems.Count);
            SetShowProgress = true;
        }

        public void InsertItems(List<Video> additionItems, int position = 0)
        {
            mVideos.InsertRange(position, additionItems);
            NotifyItemRangeInserted(position, additionItems.Count);
            // Rows after the inserted block are rebound so that their Tag positions move with
            // them. Example: five items, two inserted at 0: 0 to 1 are inserted, then 5 rows from
            // 2 are changed (7 - 0 - 2).
            NotifyItemRangeChanged(position + additionItems.Count, mVideos.Count - position - additionItems.Count);
        }

        public void HideProgressAndAddItem(Video newobject)
        {
            // The footer is removed before the add, so the new video lands after the last video
            // rather than after the spinner.
            SetShowProgress = false;
            mVideos.Add(newobject);
            NotifyItemInserted(mVideos.Count - 1);
        }

        /// <summary>
        /// A post card opens the video view with the video serialized to JSON; the more button
        /// opens the video bottom sheet with the object itself.
        /// </summary>
        public void OnClick(View v)
        {
            if (v.Id == Resource.Id.post_Card)
                LaunchArticle.OpenVideoView(JsonConvert.SerializeObject(mVideos[(int) v.Tag]), mcontext);
            else if (v.Id == Resource.Id.mMore)
                LaunchArticle.ShowVideoBottomSheet(mVideos[(int) v.Tag], mcontext.SupportFragmentManager);
        }

        public class FooterView : RecyclerView.ViewHolder
        {
            public View mFooterView { get; set; }

            public SpinKitView progress { get; set; }

            public FooterView(View view) : base(view)
            {
                mFooterView = view;
            }
        }

        public class RestAuthorItemView : RecyclerView.ViewHolder
        {
            public ImageView mthumb { get; set; }

            public TextView title { get; set; }

            public TextView detail { get; set; }

            public CardView post_card { get; set; }

            public View mItemView { get; set; }

            public View divider { get; set; }

            public TextView mMore { get; set; }

            public TextView mDuration { get; set; }

            public RestAuthorItemView(View view) : base(view)
            {
                mItemView = view;
            }
        }
    }


    /// <summary>
    /// Horizontal list of creators, each shown as a circular portrait with a name; tapping the card
    /// opens that creator's profile.
    /// </summary>
    public class CreatorHorizontal : RecyclerView.Adapter, View.IOnClickListener
    {
        private Context context;
        private ListUser users;
        private Typeface tf;
        private bool isActivity;
        private Drawable drawable;
        private bool cardvisible;

        private const int VIEW_TYPE_REST = 1;
        private const int VIEW_TYPE_LAST = 0;

        public CreatorHorizontal(ListUser list, Context context, bool cardvisiblity = true, bool isActivity = false)
        {
            this.context = context;
            users = list;
            cardvisible = cardvisiblity;
            this.isActivity = isActivity;
            tf = Typeface.CreateFromAsset(Application.Context.Assets, "fonts/AlegreyaSansLight.ttf");
            // The same kind of text tile as the video adapter's, used as the placeholder and error
            // image for portraits.
            drawable = TextDrawable.InvokeBuilder()
                .BeginConfig()
                .FontSize(30)
                .WithBorder(10)
                .EndConfig()
                .BuildRect(context.Resources.GetString(Resource.String.defaulttext), new Color(ContextCompat.GetColor(context, Resource.Color.side_nav_bar)));
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View vm;
            if (viewType == VIEW_TYPE_LAST)
            {
                vm = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.Last_HListViewDesign, parent, false);
                RelativeLayout mlayout = vm.FindViewById<RelativeLayout>(Resource.Id.mlayout);
                return new MostViewedAdapter.LastView(vm)
                {
                    mlayout = mlayout,
                };
            }
            else
            {
                vm = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.HorizontalCreatorList, parent, false);

                CircleImageView mthumb = vm.FindViewById<CircleImageView>(Resource.Id.mCProfileImageview);
                TextView mname = vm.FindViewById<TextView>(Resource.Id.mCName);
                CardView mcard = vm.FindViewById<CardView>(Resource.Id.mCCard);

                CreatorSnippetView view = new CreatorSnippetView(vm)
                {
                    mImageView = mthumb,
                    mName = mname,
                    mCard = mcard,
                };

                return view;
            }
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            if (holder.ItemViewType != VIEW_TYPE_LAST)
            {
                CreatorSnippetView view = holder as CreatorSnippetView;
                view.mName.Text = users[position].fullname;
                view.mName.SetTypeface(tf, TypefaceStyle.Normal);

                view.mCard.Tag = position;
                view.mCard.SetOnClickListener(this);

                // The portrait is loaded from profileImage as given, without the URL optimizing
                // used for video thumbnails.
                Glide.With(context)
                  .Load(users[position].profileImage)
                  .Apply(new RequestOptions().Placeholder(drawable).Error(drawable))
                  .Thumbnail(0.2f)
                  .Into(view.mImageView);

                // With cardvisiblity false, cards are flat and transparent so only the portrait
                // and name show; true leaves the card as inflated.
                if (!cardvisible)
                {
                    view.mCard.CardElevation = 0;
                    view.mCard.SetCardBackgroundColor(Color.Transparent);
                }
            }
        }

        public override int ItemCount
        {
            get
            {
                return users.Count;
            }
        }

        public override int GetItemViewType(int position)
        {
            if (position >= users.Count)
                return VIEW_TYPE_LAST;
            return VIEW_TYPE_REST;
        }

        /// <summary>
        /// Opens the profile of the user at the tagged index, serialized to JSON.
        /// </summary>
        public void OnClick(View v)
        {
            if (v.Id == Resource.Id.mCCard)
                LaunchArticle.OpenAuthorProfile(JsonConvert.SerializeObject(users[(int)v.Tag]), context);
        }

        public class CreatorSnippetView : RecyclerView.ViewHolder
        {
            public View mMainView { get; set; }

            public CircleImageView mImageView { get; set; }

            public TextView mName { get; set; }

            public CardView mCard { get; set; }

            public CreatorSnippetView(View view) : base(view)
            {
                mMainView = view;
            }
        }

    }
}
