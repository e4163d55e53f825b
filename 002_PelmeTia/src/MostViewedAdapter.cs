/*
 * Binds a ListArticle to feed cards in a RecyclerView. Each card shows the title, a short view
 * count with the converted date, and a thumbnail loaded by Glide. Each card's tag holds its
 * position. The click and long-click handlers use that position to find the article, then open it
 * through LaunchArticle or show its bottom sheet. Fonts and the placeholder image are built once
 * in the constructor and shared by every card.
 */
using Android.Graphics;
using Android.Support.V4.Content;
using Android.Support.V7.App;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using AmulyaKhare.TextDrawableLib;
using Com.Bumptech.Glide;
using Newtonsoft.Json;

namespace PelmeTia
{
    /// <summary>
    /// Article cards for a horizontal row: tap opens the article, long tap shows its sheet.
    /// </summary>
    public class MostViewedAdapter : RecyclerView.Adapter, View.IOnClickListener, View.IOnLongClickListener
    {
        private AppCompatActivity context;
        private ListArticle articles;
        private Typeface tfbold;
        private Typeface tfnormal;
        /// <summary>
        /// A single placeholder is shared by all cards and used both while an image loads and when
        /// it fails.
        /// </summary>
        Android.Graphics.Drawables.Drawable drawable;

        public MostViewedAdapter(ListArticle list, AppCompatActivity context)
        {
            this.context = context;
            articles = list;
            // Fonts are read from the app assets once per adapter rather than at every bind.
            tfbold = Typeface.CreateFromAsset(Android.App.Application.Context.Assets, "fonts/AlegreyaSansMedium.ttf");
            tfnormal = Typeface.CreateFromAsset(Android.App.Application.Context.Assets, "fonts/AlegreyaSansLight.ttf");
            // The placeholder is a grey rectangle showing the company_initial string, so a card
            // without a loaded image still shows something.
            drawable = TextDrawable.InvokeBuilder().BeginConfig().FontSize(30).WithBorder(10).EndConfig().BuildRect(context.Resources.GetString(Resource.String.company_initial), new Android.Graphics.Color(ContextCompat.GetColor(context, Resource.Color.materialgrey_300)));
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // Child views are looked up once here, so binding does not search the layout again.
            View itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.snippet_card_feed, parent, false);

            CardView card = itemView.FindViewById<CardView>(Resource.Id.cardView_feed_main_snippet);
            ImageView thumbnail = itemView.FindViewById<ImageView>(Resource.Id.thumb_snippet);
            TextView title = itemView.FindViewById<TextView>(Resource.Id.title_snippet);
            TextView detail = itemView.FindViewById<TextView>(Resource.Id.detail_snippet);

            return new ArticleCardView(itemView) { mCard = card, mThumbnail = thumbnail, mTitle = title, mDetail = detail };
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            ArticleCardView vholder = holder as ArticleCardView;
            Article article = articles[position];

            vholder.mTitle.Text = article.title;
            vholder.mTitle.SetTypeface(tfbold, TypefaceStyle.Normal);
            // Example: 1234 views gives "1.2K views • " followed by the converted date.
            vholder.mDetail.Text = NumberFormatter.ToKMB(article.views) + " views • " + article.date.TimeConversion();
            vholder.mDetail.SetTypeface(tfnormal, TypefaceStyle.Normal);

            // The "small" optimized URL is loaded. Thumbnail(0.2f) shows a copy at a fifth of the
            // size first, while the full image loads.
            Glide.With(context).Load(ImageUrlOptimizer.OptimizedUrlForArticle(article.thumbnail, "small"))
                .Apply(new Com.Bumptech.Glide.Request.RequestOptions().Placeholder(drawable).Error(drawable)).Thumbnail(0.2f).Into(vholder.mThumbnail);

            // The position is stored at every bind, so a recycled card always points to the
            // article it currently shows.
            vholder.mCard.Tag = position;
            vholder.mCard.SetOnClickListener(this);
            vholder.mCard.SetOnLongClickListener(this);
        }

        public override int ItemCount
        {
            get { return articles.Count; }
        }

        public void OnClick(View v)
        {
            if (v.Id == Resource.Id.cardView_feed_main_snippet)
            {
                // LaunchArticle receives the article serialized to JSON.
                LaunchArticle.OpenArticleView(JsonConvert.SerializeObject(articles[(int)v.Tag]), context);
            }
        }

        public bool OnLongClick(View v)
        {
            LaunchArticle.ShowArticleBottomSheet(articles[(int)v.Tag], context.SupportFragmentManager);
            // Returning true consumes the long press, so OnClick does not also fire.
            return true;
        }

        /// <summary>
        /// OnCreateViewHolder fills all four views, and OnBindViewHolder uses all of them.
        /// </summary>
        public class ArticleCardView : RecyclerView.ViewHolder
        {
            public CardView mCard { get; set; }
            public ImageView mThumbnail { get; set; }
            public TextView mTitle { get; set; }
            public TextView mDetail { get; set; }

            public ArticleCardView(View view) : base(view)
            {
            }
        }

        public class LastView : RecyclerView.ViewHolder
        {
            public RelativeLayout mlayout { get; set; }

            public LastView(View view) : base(view)
            {
            }
        }
    }
}
