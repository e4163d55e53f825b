/*
 * Shows the Favorite records from a Realm query in a RecyclerView, with the last record of the
 * query at the top and an optional spinner row after the records. ItemCount and GetItemViewType
 * decide whether a position is a record row or the footer, OnCreateViewHolder inflates the
 * matching layout, and OnBindViewHolder maps the position backwards into the query. Each bound
 * card gets FavouriteItemClickListner instances built with the holder, the record and the adapter
 * itself. RemoveItem tells the list which row went away and deletes the record in a Realm write
 * transaction. The fonts, the placeholder drawable and the Realm instance are created once in the
 * constructor and shared by all rows.
 */
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Support.V4.Content;
using Android.Support.V7.App;
using Android.Support.V7.Widget;
using Android.Text;
using Android.Text.Method;
using Android.Text.Util;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using Com.Bumptech.Glide;
using Com.Bumptech.Glide.Request;
using Com.Github.Ybq.SpinKit;
using Realms;
using Java.Util;
using AmulyaKhare.TextDrawableLib;

namespace PelmeTia
{
    public class FavouriteListAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// Realm query of the bookmarks; every count and lookup runs against it, so the rows follow
        /// the database whenever the list is notified.
        /// </summary>
        private IQueryable<Favorite> mArticles;
        private AppCompatActivity mcontext;
        /// <summary>
        /// View type codes returned by GetItemViewType; OnCreateViewHolder and OnBindViewHolder
        /// both branch on them.
        /// </summary>
        private const int VIEW_TYPE_REST = 1;
        private const int VIEW_TYPE_PROGRESS = 2;

        private Typeface tfbold, tfnormal;
        private Drawable drawable;
        private Realm realmDB;
        /// <summary>
        /// Set while RemoveItem runs, so a second call that arrives during it does nothing instead
        /// of removing twice.
        /// </summary>
        private bool removing = false;

        public FavouriteListAdapter(IQueryable<Favorite> mList, AppCompatActivity context)
        {
            mArticles = mList;
            mcontext = context;
            tfbold = Typeface.CreateFromAsset(Application.Context.Assets, "fonts/AlegreyaSansMedium.ttf");
            tfnormal = Typeface.CreateFromAsset(Application.Context.Assets, "fonts/AlegreyaSansLight.ttf");
            // A rectangle with the app name on the accent colour, used as both placeholder and
            // error image for every thumbnail.
            drawable = TextDrawable.InvokeBuilder()
            .BeginConfig()
                .FontSize(30)
                .WithBorder(10)
            .EndConfig()
            .BuildRect(context.Resources.GetString(Resource.String.app_name), new Color(ContextCompat.GetColor(mcontext, Resource.Color.accent_dark)));
            // Opened once here; RemoveItem uses it for its write transaction.
            realmDB = Realm.GetInstance();
        }

        /// <summary>
        /// When true, ItemCount adds one footer row after the records.
        /// </summary>
        public bool SetShowProgress { get; set; }
        
        /// <summary>
        /// The footer gets footer_item with its spinner; every other type gets row_history, and its
        /// views are found once here and kept in the holder, so binding does no view lookups.
        /// </summary>
        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            if (viewType == VIEW_TYPE_PROGRESS)
            {

                View v = LayoutInflater.FromContext(parent.Context).Inflate(Resource.Layout.footer_item, parent, false);
                SpinKitView progress = v.FindViewById<SpinKitView>(Resource.Id.spin_kit);
                FooterView vh = new FooterView(v) { progress = progress };
                return vh;

            }
            else
            {
                View v = LayoutInflater.FromContext(parent.Context).Inflate(Resource.Layout.row_history, parent, false);
                ImageView thumbnail = v.FindViewById<ImageView>(Resource.Id.thumbnail);
                TextView title = v.FindViewById<TextView>(Resource.Id.topic);
                TextView descLayout = v.FindViewById<TextView>(Resource.Id.descLayout);
                TextView TvLayout = v.FindViewById<TextView>(Resource.Id.TvLayout);
                TextView timeSlapsed = v.FindViewById<TextView>(Resource.Id.timeSlapsed);
                CardView cardView = v.FindViewById<CardView>(Resource.Id.post_card_view);
                ImageView playButton = v.FindViewById<ImageView>(Resource.Id.playIndicator);
                RestItemView restItemView = new RestItemView(v) { post_card = cardView, title = title, desc = descLayout, details = TvLayout, mthumb = thumbnail, more = timeSlapsed,mPlayButton=playButton };
                return restItemView;
            }


        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {

            // Nothing is set on the footer; its spinner comes from the layout as inflated.
            if (holder.ItemViewType == VIEW_TYPE_PROGRESS)
            {
                FooterView progressView = holder as FooterView;

            }
            else if (holder.ItemViewType == VIEW_TYPE_REST)
            {
                // Reverses the order: with 5 records, position 0 reads element 4 and position 4
                // reads element 0. Footer positions never get here, because GetItemViewType sends
                // them to the other branch.
                int reverseposition = mArticles.Count() - position - 1;
                Favorite article = mArticles.ElementAt(reverseposition);
                RestItemView myholder = holder as RestItemView;
                myholder.title.Text = article.title;
                myholder.desc.Text = article.description;
                // savedAt holds DateTime ticks, as BookmarkArticle in ItemBottomSheet stores them,
                // and is turned back into a DateTime before formatting.
                myholder.details.Text = "Bookmarked : " + new System.DateTime(article.savedAt).ArticleViewTime();
                // Asks for the "small" size variant of the thumbnail; Thumbnail(0.1f) first shows
                // the image at a tenth of its size while the full request loads.
                Glide.With(mcontext).Load(ImageUrlOptimizer.OptimizedUrlForArticle(mArticles.ElementAt(reverseposition).thumbnail, "small")).Apply(
                new RequestOptions()
                .Placeholder(drawable)
                .Error(drawable))
                .Thumbnail(0.1f)
                .Into(myholder.mthumb);
                // The play indicator is shown only for records whose contentType is "video".
                if (article.contentType == "video")
                {
                    myholder.mPlayButton.Visibility = ViewStates.Visible;
                }
                else
                {
                    myholder.mPlayButton.Visibility = ViewStates.Gone;
                }
                // Listeners are rebuilt on every bind because holders are recycled; a reused card
                // would otherwise act on the record it showed before.
                myholder.post_card.SetOnClickListener(new FavouriteItemClickListner(mcontext, myholder, article, this));
                myholder.post_card.SetOnLongClickListener(new FavouriteItemClickListner(mcontext, myholder, article,this));
                myholder.title.SetTypeface(tfbold, TypefaceStyle.Normal);
                myholder.desc.SetTypeface(tfnormal, TypefaceStyle.Normal);
                myholder.details.SetTypeface(tfnormal, TypefaceStyle.Normal);
                // This listener also gets the display position, not the reversed index used to
                // read the record.
                myholder.more.SetOnClickListener(new FavouriteItemClickListner(mcontext, myholder, article, this, position));
            }
        }


        /// <summary>
        /// Notifies removal of the row at index (a negative index only shows a toast), then deletes
        /// the record from Realm inside a committed write transaction; a null item skips the
        /// delete.
        /// </summary>
        public void RemoveItem(Favorite item, int index)
        {
            string id = item._id;
            if (!removing)
            {
                removing = true;
                if (index >= 0)
                {
                    NotifyItemRemoved(index);
                    Toast.MakeText(mcontext, "Removed", ToastLength.Short).Show();
                }
                else
                {
                    Toast.MakeText(mcontext, "Index not exist", ToastLength.Short).Show();
                }
                if (item != null)
                {
                    using (var trans = realmDB.BeginWrite())
                    {
                        realmDB.Remove(item);
                        trans.Commit();
                    }
                }

                removing = false;
            }
        }

        /// <summary>
        /// Positions at or past the number of records belong to the footer: with 3 records and
        /// SetShowProgress true, ItemCount is 4 and position 3 is the footer.
        /// </summary>
        public override int GetItemViewType(int position)
        {
            if (position >= mArticles.Count())
                return VIEW_TYPE_PROGRESS;
            else
                return VIEW_TYPE_REST;
        }

        /// <summary>
        /// One more than the number of records while SetShowProgress is set, to make room for the
        /// footer row.
        /// </summary>
        public override int ItemCount
        {
            get
            {
                if (!SetShowProgress)
                {
                    return mArticles.Count();
                }
                else
                {
                    return mArticles.Count() + 1;
                }
            }

        }
        public void addItems(List<Favorite> additionalItems)
        {

          
            
        }
        /// <summary>
        /// Holder for the footer row; progress is the spinner found in OnCreateViewHolder.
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
        /// Holder for a bookmark card; its properties are filled by OnCreateViewHolder and read by
        /// OnBindViewHolder.
        /// </summary>
        public class RestItemView : RecyclerView.ViewHolder
        {
            public ImageView mthumb { get; set; }
            public TextView title { get; set; }
            public TextView desc { get; set; }
            public TextView details { get; set; }
            public TextView more { get; set; }
            public CardView post_card { get; set; }
            public ImageView mPlayButton { get; set; }
            public View mItemView { get; set; }
            public RestItemView(View view) : base(view)
            {
                mItemView = view;
            }
        }
    }

    
}
