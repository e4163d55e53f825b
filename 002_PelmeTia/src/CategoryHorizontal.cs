/*
 * Binds a list of categories into a RecyclerView, one card each with a name in the light Alegreya
 * face and a Glide thumbnail. The constructor flags choose between two card layouts and whether
 * cards keep their raised look. A tapped card is found through the position stored in its Tag at
 * bind time; the category is then turned into JSON and passed on to open that category's articles.
 * An end-item view type shares the LastView holder type with MostViewedAdapter and is given
 * whenever a position is at or past the category count.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Support.V4.Content;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using AmulyaKhare.TextDrawableLib;
using Com.Bumptech.Glide;
using Newtonsoft.Json;

namespace PelmeTia
{
    public class CategoryHorizontal : RecyclerView.Adapter, View.IOnClickListener
    {
        /// <summary>
        /// The two view types: 1 for a category card, 0 for the end item.
        /// </summary>
        const int VIEW_TYPE_REST = 1;
        const int VIEW_TYPE_LAST = 0;

        private Context context;
        private ListCategory categories;
        private Typeface tf;

        /// <summary>
        /// False inflates item_category_home, true inflates item_category; both layouts must
        /// contain the imageview, name and card ids looked up below.
        /// </summary>
        private bool isActivity;
        /// <summary>
        /// Placeholder and error image shared by every row: the company initial on a grey rectangle
        /// with font size 30.
        /// </summary>
        Android.Graphics.Drawables.Drawable drawable;

        /// <summary>
        /// When false, bound cards lose their elevation and background colour so they blend with
        /// the surrounding screen.
        /// </summary>
        bool cardvisible;

        public CategoryHorizontal(ListCategory list, Context context, bool cardvisiblity = true, bool isActivity = false)
        {

            this.context = context;
            categories = list;
            this.cardvisible = cardvisiblity;
            this.isActivity = isActivity;
            tf = Typeface.CreateFromAsset(Android.App.Application.Context.Assets, "fonts/AlegreyaSansLight.ttf");

            drawable = TextDrawable.InvokeBuilder().BeginConfig().FontSize(30).WithBorder(10).EndConfig().BuildRect(context.Resources.GetString(Resource.String.company_initial), new Android.Graphics.Color(ContextCompat.GetColor(context, Resource.Color.materialgrey_300)));

        }
        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // The end item only needs its relative layout, so it gets no category binding at all.
            if (viewType == VIEW_TYPE_LAST)
            {
                View itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.item_end, parent, false);

                RelativeLayout layout = itemView.FindViewById<RelativeLayout>(Resource.Id.relativelayout);

                MostViewedAdapter.LastView vh = new MostViewedAdapter.LastView(itemView) { mlayout = layout };

                return vh;
            }
            else
            {
                View itemView;
                if (!isActivity)
                {
                    itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.item_category_home, parent, false);
                }
                else
                {
                    itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.item_category, parent, false);
                }


                ImageView image = itemView.FindViewById<ImageView>(Resource.Id.imageview);
                TextView title = itemView.FindViewById<TextView>(Resource.Id.name);
                Android.Support.V7.Widget.CardView card = itemView.FindViewById<Android.Support.V7.Widget.CardView>(Resource.Id.card);

                // The holder keeps the looked-up views so binding does not search the view tree
                // again on every scroll.
                categoriesnippetView vh = new categoriesnippetView(itemView) { mImageView = image, mName = title, mCard = card };

                return vh;
            }
        }
        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            // The end item has nothing to bind; every other row gets a name, font, click target
            // and thumbnail.
            if (holder.ItemViewType != VIEW_TYPE_LAST)
            {
                categoriesnippetView vholder = holder as categoriesnippetView;
                vholder.mName.Text = categories[position].category;
                vholder.mName.SetTypeface(tf, TypefaceStyle.Normal);
                // The click target is the card, not the whole row, and its Tag carries the
                // position that OnClick uses to find the category.
                vholder.mCard.Tag = position;
                vholder.mCard.SetOnClickListener(this);

                // Uses the "small" image size with a 0.2 thumbnail pass; the shared initial
                // drawable covers both loading and failure.
                Glide.With(context).Load(ImageUrlOptimizer.OptimizedUrlForArticle(categories[position].thumbnailURI, "small"))
                   .Apply(new Com.Bumptech.Glide.Request.RequestOptions().Placeholder(drawable).Error(drawable)).Thumbnail(0.2f).Into(vholder.mImageView);

                // cardvisible is fixed for the adapter's life, so a recycled holder never needs
                // the raised look restored.
                if (!cardvisible)
                {
                    vholder.mCard.CardElevation = 0f;
                    vholder.mCard.SetCardBackgroundColor(Color.Transparent);
                }
            }

        }
        public override int ItemCount
        {
            get { return categories.Count; }
        }

        public override int GetItemViewType(int position)
        {
            // Positions at or past the category count get the end-item type; all others get a
            // category card.
            if (position >= categories.Count)
            {
                return VIEW_TYPE_LAST;
            }
            return VIEW_TYPE_REST;
        }

        public void OnClick(View v)
        {
            // Only the card registers this adapter as its listener, and the check on its id limits
            // handling to that card.
            if (v.Id == Resource.Id.card)
            {
               // The Tag is the position set in OnBindViewHolder; the category at that index is
               // turned into JSON for the next screen.
               string categoryJson = JsonConvert.SerializeObject(categories[(int)v.Tag]);
               LaunchArticle.OpenCategoryWiseArticles(categoryJson,context);
            }
        }

        /// <summary>
        /// Holder for one category card; OnCreateViewHolder fills the image, name and card
        /// properties when it creates the holder.
        /// </summary>
        public class categoriesnippetView : RecyclerView.ViewHolder
        {
            public View mMainView { get; set; }
            public ImageView mImageView { get; set; }
            public TextView mName { get; set; }
            public Android.Support.V7.Widget.CardView mCard { get; set; }
            public categoriesnippetView(View view) : base(view)
            {
                mMainView = view;

            }


        }
    }
}
