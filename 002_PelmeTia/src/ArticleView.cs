/*
 * Shows an article in two passes: first from the JSON stub in the intent, which may hold little
 * more than an id, then from the full copy fetched by that id. The fetch runs on a thread pool
 * thread, and every view update is posted back to the UI thread. Only a successful fetch refreshes
 * the screen and writes a Realm history row, so a failed fetch leaves the stub shown and records
 * nothing.
 */
using System;
using Android.OS;
using Android.Support.V7.App;
using Android.Widget;
using Com.Bumptech.Glide;
using Newtonsoft.Json;
using Realms;

namespace PelmeTia
{
    /// <summary>
    /// Shows the article given in the "article" extra, then as loaded by its id, and records it in history.
    /// </summary>
    [Android.App.Activity(Label = "Article")]
    public class ArticleView : AppCompatActivity
    {
        ImageView header;
        TextView title, author, date, views, content;
        /// <summary>
        /// Holds the stub until the fetch succeeds, then the full article.
        /// </summary>
        Article article;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.online_articleview);

            header = FindViewById<ImageView>(Resource.Id.online_header_articleview);
            title = FindViewById<TextView>(Resource.Id.article_view_title);
            author = FindViewById<TextView>(Resource.Id.article_view_author);
            date = FindViewById<TextView>(Resource.Id.article_view_date);
            views = FindViewById<TextView>(Resource.Id.article_view_views);
            content = FindViewById<TextView>(Resource.Id.article_view_content);

            // The "article" extra must be present; deserializing a null string throws before
            // anything is shown.
            article = JsonConvert.DeserializeObject<Article>(Intent.GetStringExtra("article"));
            // Showing the stub first gives the screen content while the full article loads.
            ShowArticle(article);
            LoadArticle(article._id);
        }

        void ShowArticle(Article a)
        {
            title.Text = a.title;
            // A stub built from just an id has no author, so the author line is left blank instead
            // of throwing.
            author.Text = a.author != null ? a.author.fullname : string.Empty;
            date.Text = a.date != default(DateTime) ? a.date.ArticleViewTime() : string.Empty;
            views.Text = NumberFormatter.ToKMB(a.views) + " views";
            // A stub from a list entry may carry only a description, which fills the content until
            // the full text arrives.
            content.Text = a.content ?? a.description;
            Glide.With(this).Load(ImageUrlOptimizer.OptimizedUrlForArticle(a.thumbnail, "small-wide")).Into(header);
        }

        void LoadArticle(string id)
        {
            // The fetch is awaited off the UI thread, and each result is marshalled back through
            // RunOnUiThread because views may only be touched there.
            System.Threading.ThreadPool.QueueUserWorkItem(async o =>
            {
                try
                {
                    var data = await Services.GetApiService().GetArticlesById(id);
                    RunOnUiThread(() =>
                    {
                        if (data.success)
                        {
                            article = data.article;
                            ShowArticle(article);
                            // History is written from the full article, so its title, description
                            // and category are the loaded values.
                            RecordHistory(article);
                        }
                        else
                        {
                            Toast.MakeText(this, data.message, ToastLength.Long).Show();
                        }
                    });
                }
                catch (Exception e)
                {
                    RunOnUiThread(() =>
                    {
                        // A thrown error, such as a failed request, reaches the user only as its
                        // message in a toast.
                        Toast.MakeText(this, e.Message, ToastLength.Long).Show();
                    });
                }
            });
        }

        /// <summary>
        /// Puts the article at the top of the history (a row read again moves up).
        /// </summary>
        void RecordHistory(Article a)
        {
            // Find looks the row up by its primary key _id; the remove and the add share one write
            // transaction, so the two steps are committed together.
            Realm realm = Realm.GetInstance();
            realm.Write(() =>
            {
                var old = realm.Find<HistoryDB>(a._id);
                if (old != null)
                {
                    realm.Remove(old);
                }
                realm.Add(new HistoryDB()
                {
                    _id = a._id,
                    title = a.title,
                    description = a.description,
                    category = a.category,
                    thumbnail = a.thumbnail,
                    readedAt = DateTime.UtcNow.Ticks,
                    contentType = "article"
                });
            });
        }
    }
}
