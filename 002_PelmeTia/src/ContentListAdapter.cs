/*
 * Shows a growing list of articles in a RecyclerView, plus an optional loading footer at the end.
 * Each row's type comes from its data: a progress marker becomes a spinner footer, an article with
 * an author uses a flat author layout, and any other article uses the plain post layout. Paging
 * works in steps: addItems appends a page and moves the footer to the end, HideProgressAndAddItem
 * drops the footer before appending one article, and InsertItems splices items in at a position.
 * Taps either open the article as JSON, show its bottom sheet, or open the author's profile. The
 * author profile only opens when the remote config flag creator_click is on.
 */
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using System;
using AmulyaKhare.TextDrawableLib;
using static Android.Views.View;
using DE.Hdodenhof.CircleImageView;
using Com.Bumptech.Glide;
using Newtonsoft.Json;
using Com.Github.Ybq.SpinKit;
using Xamarin.Essentials;
using System.Collections.Generic;
using Android.App;
using Android.Support.V4.App;
using Android.Support.V4.Content;
using Android.Support.V7.App;

namespace PelmeTia
{
    public class ContentListAdapter: RecyclerView.Adapter, IOnClickListener
    {
        /// <summary>
        /// Holds the articles and, at most, one progress-marker Article that stands for the footer.
        /// </summary>
        private List<Article> mArticles = new List<Article>();

        AppCompatActivity mcontext;
        const int VIEW_TYPE_REST = 1;
        const int VIEW_TYPE_REST_AUTHOR = 2;
        /// <summary>
        /// Type codes chosen in GetItemViewType: 1 for a plain post, 2 for a post with an author, 3
        /// for the spinner footer.
        /// </summary>
        const int VIEW_TYPE_PROGRESS = 3;

        Typeface tfbold;
        Typeface tfnormal;

        Android.Graphics.Drawables.Drawable drawable;

        /// <summary>
        /// When false, plain post cards are flattened and separated by dividers instead of card
        /// elevation.
        /// </summary>
        bool cardvisible;

        bool progress;

        /// <summary>
        /// Setting this adds, moves or removes the footer at once, notifying the RecyclerView of
        /// each change.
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
        /// Keeps the one-footer rule. Showing it removes any existing footer and appends a new one,
        /// so the spinner always ends up last. Hiding it removes the footer if there is one. Each
        /// list change is matched by its notify call, so the RecyclerView's item count stays in
        /// step with the list.
        /// </summary>
        private void HandleProgress(bool progress)
        {
            int index = mArticles.FindIndex(x => x.progress == true);
            if (progress)
            {
                if (index < 0)
                {
                    // No footer yet, so one is appended and announced at the last index.
                    mArticles.Add(new Article() { progress = true });
                    NotifyItemInserted(mArticles.Count - 1);
                }
                else
                {
                    // A footer already exists, perhaps in the middle after addItems appended past
                    // it, so it is moved to the end.
                    mArticles.RemoveAt(index);
                    NotifyItemRemoved(index);
                    mArticles.Add(new Article() { progress = true });
                    NotifyItemInserted(mArticles.Count - 1);
                }

            }
            else
            {
                // Hiding when no footer exists does nothing.
                if (index >= 0)
                {
                    mArticles.RemoveAt(index);
                    NotifyItemRemoved(index);
                }
            }
        }
        public  ContentListAdapter(ListArticle mList, AppCompatActivity context, bool cardvisibility = true)
        {
            // The constructor stores the list it is given; later inserts and removals act on that
            // same object.
            mArticles = mList;
            this.mcontext = context;
            this.cardvisible = cardvisibility;
            tfbold = Typeface.CreateFromAsset(Android.App.Application.Context.Assets, "fonts/AlegreyaSansMedium.ttf");
            tfnormal = Typeface.CreateFromAsset(Android.App.Application.Context.Assets, "fonts/AlegreyaSansLight.ttf");

            // A shared placeholder built once: the company initial on a grey rectangle with font
            // size 30.
            drawable = TextDrawable.InvokeBuilder().BeginConfig().FontSize(30).WithBorder(10).EndConfig().BuildRect(context.Resources.GetString(Resource.String.company_initial), new Android.Graphics.Color(ContextCompat.GetColor(mcontext, Resource.Color.materialgrey_300)));
        }
        
       

            public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View itemView;
            // Author rows use item_posts_with_author and also collect the author image and the
            // show-more text.
            if (viewType == VIEW_TYPE_REST_AUTHOR)
            {
                itemView = LayoutInflater.FromContext(parent.Context).Inflate(Resource.Layout.item_posts_with_author, parent, false);

                ImageView thumbnail = itemView.FindViewById<ImageView>(Resource.Id.thumbnail);
                CircleImageView author = itemView.FindViewById<CircleImageView>(Resource.Id.authorImage);
                TextView title = itemView.FindViewById<TextView>(Resource.Id.title);
                TextView detail = itemView.FindViewById<TextView>(Resource.Id.detail);
                View divider = itemView.FindViewById<View>(Resource.Id.divider);
                Android.Support.V7.Widget.CardView post_card = itemView.FindViewById<Android.Support.V7.Widget.CardView>(Resource.Id.post_card);
                TextView showMore = itemView.FindViewById<TextView>(Resource.Id.showMore);

                RestAuthorItemView vh = new RestAuthorItemView(itemView) { post_card = post_card, title = title, detail = detail, mthumb = thumbnail, divider = divider, author = author, mMore=showMore };
                return vh;
            }
            else if (viewType == VIEW_TYPE_PROGRESS)
            {
                // The footer layout holds only the spinner.
                itemView = LayoutInflater.FromContext(parent.Context).Inflate(Resource.Layout.footer_view_progress, parent, false);

                SpinKitView progress = itemView.FindViewById<SpinKitView>(Resource.Id.progress);

                FooterView vh = new FooterView(itemView) { progress = progress };
                return vh;
            }

            // Every other type, in practice the plain post type, falls through to the item_posts
            // layout.
            itemView = LayoutInflater.FromContext(parent.Context).Inflate(Resource.Layout.item_posts, parent, false);

            ImageView thumb = itemView.FindViewById<ImageView>(Resource.Id.thumbnail);
            TextView postTitle = itemView.FindViewById<TextView>(Resource.Id.title);
            TextView postDesc = itemView.FindViewById<TextView>(Resource.Id.desc);
            TextView postDetail = itemView.FindViewById<TextView>(Resource.Id.detail);
            View postDivider = itemView.FindViewById<View>(Resource.Id.divider);
            Android.Support.V7.Widget.CardView postCard = itemView.FindViewById<Android.Support.V7.Widget.CardView>(Resource.Id.post_card);

            RestItemView restItemView = new RestItemView(itemView) { post_card = postCard, title = postTitle, desc = postDesc, detail = postDetail, mthumb = thumb, divider=postDivider };
            return restItemView;

        }
        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            // The footer needs no data, so its holder is only cast and left as inflated.
            if (holder.ItemViewType == VIEW_TYPE_PROGRESS)
            {
                FooterView vholder = holder as FooterView;
            }
            else if (holder.ItemViewType == VIEW_TYPE_REST)
            {
                RestItemView vholder = holder as RestItemView;
                vholder.title.Text = mArticles[position].title;
                vholder.desc.Text = mArticles[position].description;
                Glide.With(mcontext).Load(ImageUrlOptimizer.OptimizedUrlForArticle(mArticles[position].thumbnail, "small"))
                    .Apply(new Com.Bumptech.Glide.Request.RequestOptions().Placeholder(drawable).Error(drawable)).Thumbnail(0.2f).Into(vholder.mthumb);

                // Tap opens the article and long press shows its bottom sheet, both through the
                // article captured here at bind time.
                vholder.post_card.SetOnClickListener(new AdapterItemClickListner(mcontext, vholder, mArticles[position]));
                vholder.post_card.SetOnLongClickListener(new AdapterItemClickListner(mcontext, vholder, mArticles[position]));
                vholder.post_card.Tag = position;
                vholder.title.SetTypeface(tfbold, TypefaceStyle.Normal);
                vholder.desc.SetTypeface(tfnormal, TypefaceStyle.Normal);
                vholder.detail.SetTypeface(tfnormal, TypefaceStyle.Normal);

                // The article id becomes the thumbnail's transition name, so each row's image has
                // its own name for shared-element transitions.
                vholder.mthumb.TransitionName = mArticles[position]._id;

                // The detail line reads as short view count, " views • ", then the converted date,
                // e.g. "1.2K views • …" as NumberFormatter and TimeConversionExt render them.
                vholder.detail.Text = NumberFormatter.ToKMB(mArticles[position].views) + " views • " + TimeConversionExt.TimeConversion(mArticles[position].date);

                if (!cardvisible)
                {
                    vholder.post_card.CardElevation = 0f;
                    vholder.post_card.UseCompatPadding = false;

                    // The last position hides its divider. ItemCount includes any footer, so while
                    // the spinner shows, the last article keeps its divider.
                    if (position < ItemCount - 1)
                    {
                        vholder.divider.Visibility = ViewStates.Visible;
                    }
                    else
                    {
                        vholder.divider.Visibility = ViewStates.Gone;
                    }
                }
            }
            else if (holder.ItemViewType == VIEW_TYPE_REST_AUTHOR)
            {
                RestAuthorItemView vholder = holder as RestAuthorItemView;
                vholder.title.Text = mArticles[position].title;
                Glide.With(mcontext).Load(ImageUrlOptimizer.OptimizedUrlForArticle(mArticles[position].thumbnail, "small-wide"))
                   .Apply(new Com.Bumptech.Glide.Request.RequestOptions().Placeholder(drawable).Error(drawable)).Thumbnail(0.2f).Into(vholder.mthumb);

                // The author detail line puts the author's full name before the view count and the
                // date.
                string detail = mArticles[position].author.fullname + " • " + NumberFormatter.ToKMB(mArticles[position].views) + " views • " + TimeConversionExt.TimeConversion(mArticles[position].date);

                // Builds a round placeholder from the upper-cased first letter of the author's
                // full name; Substring(0, 1) needs the name to have at least one character.
                var authorPlaceholder = TextDrawable.InvokeBuilder().BeginConfig().FontSize(40).ToUpperCase().WithBorder(10).EndConfig().BuildRound(mArticles[position].author.fullname.Substring(0, 1), new Android.Graphics.Color(ContextCompat.GetColor(mcontext, Resource.Color.materialgrey_300)));

                Glide.With(mcontext).Load(mArticles[position].author.profileImage)
                  .Apply(new Com.Bumptech.Glide.Request.RequestOptions().CircleCrop().Placeholder(authorPlaceholder).Error(authorPlaceholder)).Thumbnail(0.2f).Into(vholder.author);

                vholder.detail.Text = detail;

                // Author rows are always flat and square, whatever cardvisible says.
                vholder.post_card.CardElevation = 0f;
                vholder.post_card.UseCompatPadding = false;
                vholder.post_card.Radius = 0f;

                if (position < ItemCount - 1)
                {
                    vholder.divider.Visibility = ViewStates.Visible;
                }
                else
                {
                    vholder.divider.Visibility = ViewStates.Gone;
                }

                vholder.title.SetTypeface(tfbold, TypefaceStyle.Normal);
                vholder.detail.SetTypeface(tfnormal, TypefaceStyle.Normal);

                // Show more is handled by this adapter through the position in its Tag; the card
                // and the author image get their own listener.
                vholder.mMore.SetOnClickListener(this);
                vholder.mMore.Tag = position;
                vholder.post_card.SetOnClickListener(new AdapterAuthorItemClickListner(mcontext, vholder, mArticles[position]));
                vholder.author.SetOnClickListener(new AdapterAuthorItemClickListner(mcontext, vholder, mArticles[position]));

            }
            
        }

        /// <summary>
        /// The progress flag is checked first, so a marker is always a footer even if an author
        /// were set; otherwise a non-null author picks the author layout.
        /// </summary>
        public override int GetItemViewType(int position)
        {
            if (mArticles[position].progress)
            {
                return VIEW_TYPE_PROGRESS;
            }
            if (mArticles[position].author != null)
            {
                return VIEW_TYPE_REST_AUTHOR;
            }
            return VIEW_TYPE_REST;
        }

        public override int ItemCount
        {
            get { return mArticles.Count; }
        }

        /// <summary>
        /// Appends one page. With 10 articles and a footer at index 10, adding 5 inserts at 11..15.
        /// The footer is then removed from index 10 and re-appended at 15.
        /// </summary>
        public void addItems(System.Collections.Generic.List<Article> additionalItems)
        {
            mArticles.AddRange(additionalItems);
            // Start index of the new block, computed after AddRange: the new count minus the
            // number added.
            var pos = mArticles.Count - additionalItems.Count;
            NotifyItemRangeInserted(pos, additionalItems.Count);
            // Moves the footer behind the new page, or adds one if none existed, so more loading
            // is shown.
            SetShowProgress = true;
        }

        /// <summary>
        /// Splices items in at a position, 0 by default. Inserting 3 at 0 into 10 announces inserts
        /// at 0..2. The 10 shifted rows from 3 onward are then marked changed, so their position
        /// Tags and last-row divider are bound again.
        /// </summary>
        public void InsertItems(System.Collections.Generic.List<Article> additionItems, int position = 0)
        {
            mArticles.InsertRange(position, additionItems);
            NotifyItemRangeInserted(position, additionItems.Count);
            NotifyItemRangeChanged(position + additionItems.Count, mArticles.Count - position - additionItems.Count);
        }

        /// <summary>
        /// Removes the footer before appending, so the new article lands last and nothing trails
        /// it.
        /// </summary>
        public void HideProgressAndAddItem(Article newobject)
        {
            SetShowProgress = false;
            mArticles.Add(newobject);
            NotifyItemInserted(mArticles.Count - 1);

        }

        /// <summary>
        /// Reached through the show-more text; its Tag holds the row position set at bind time.
        /// </summary>
        public void OnClick(View v)
        {
                if (v.Id == Resource.Id.showMore)
                {
                    LaunchArticle.ShowArticleBottomSheet(mArticles[(int)v.Tag] , mcontext.SupportFragmentManager);
                }
                else if(v.Id == Resource.Id.authorImage)
                {
                    // The author is turned into JSON and passed to the profile screen.
                    LaunchArticle.OpenAuthorProfile(JsonConvert.SerializeObject(mArticles[(int)v.Tag].author),mcontext);
                }

        }

        /// <summary>
        /// Holder for the spinner footer row.
        /// </summary>
        public class FooterView : RecyclerView.ViewHolder
        {
            public View mFooterView { get; set; }
            public SpinKitView progress { get; set; }

            public FooterView(View view) : base(view)
            {
                mFooterView = view;
            }
        }

        /// <summary>
        /// Holder for a plain post row, filled by OnCreateViewHolder for that type.
        /// </summary>
        public class RestItemView : RecyclerView.ViewHolder
        {
            public ImageView mthumb { get; set; }
            public TextView title { get; set; }
            public TextView desc { get; set; }
            public TextView detail { get; set; }
            public Android.Support.V7.Widget.CardView post_card { get; set; }

            public View mItemView { get; set; }

            public View divider { get; set; }

            public RestItemView(View view) : base(view)
            {
                mItemView = view;

            }
        }
        /// <summary>
        /// Holder for a post row that also shows the author's image and a show-more text.
        /// </summary>
        public class RestAuthorItemView : RecyclerView.ViewHolder
        {
            public ImageView mthumb { get; set; }
            public TextView title { get; set; }
            public TextView detail { get; set; }
            public CircleImageView author { get; set; }
            public Android.Support.V7.Widget.CardView post_card { get; set; }

            public View mItemView { get; set; }

            public View divider { get; set; }

            public TextView mMore { get; set; }
            public RestAuthorItemView(View view) : base(view)
            {
                mItemView = view;

            }
        }

    }

    /// <summary>
    /// Listener for plain post cards; it keeps the article captured at bind time, not a position.
    /// </summary>
    public class AdapterItemClickListner : Java.Lang.Object, IOnClickListener, IOnLongClickListener
    {
        AppCompatActivity activity;
        ContentListAdapter.RestItemView holder;
        Article article;
        public AdapterItemClickListner(AppCompatActivity activity, ContentListAdapter.RestItemView myholder, Article article)
        {
            this.activity = activity;
            holder = myholder;
            this.article = article;

        }

        public void OnClick(View v)
        {
            string articleJson = JsonConvert.SerializeObject(article);
                LaunchArticle.OpenArticleView(articleJson, activity);
        }

        public bool OnLongClick(View v)
        {
            LaunchArticle.ShowArticleBottomSheet(article, activity.SupportFragmentManager);
            // Returning true consumes the long press, so no click follows it.
            return true;
        }
    }

    /// <summary>
    /// Listener shared by the card and the author image of an author row; the id of the tapped view
    /// decides the action.
    /// </summary>
    public class AdapterAuthorItemClickListner : Java.Lang.Object, IOnClickListener
    {
        AppCompatActivity activity;
        ContentListAdapter.RestAuthorItemView holder;
        Article article;
        public AdapterAuthorItemClickListner(AppCompatActivity activity, ContentListAdapter.RestAuthorItemView myholder, Article article)
        {
            this.activity = activity;
            holder = myholder;
            this.article = article;

        }

        public void OnClick(View v)
        {
            if (v.Id == Resource.Id.authorImage)
            {
                 // The author profile opens only when the remote config boolean creator_click is
                 // true; otherwise tapping the image does nothing.
                 if(Firebase.RemoteConfig.FirebaseRemoteConfig.Instance.GetBoolean("creator_click"))
                {
                    LaunchArticle.OpenAuthorProfile(JsonConvert.SerializeObject( article.author),activity);
                }
            }
            else
            {
                // Any other view, in practice the card, opens the article itself.
                string articleJson = JsonConvert.SerializeObject(article);
                LaunchArticle.OpenArticleView(articleJson, activity);
            }
        }
    }
}
