/*
 * Shows article results and video results for one query in two fragment frames. The first search,
 * whether from the query extra at creation or from the button, creates both fragments with the
 * query in their arguments and commits them in one transaction. Every later search keeps those
 * fragments and hands the new text to their ReSearch instead.
 */
using System;
using Android.OS;
using Android.Support.V7.App;
using Android.Widget;

namespace PelmeTia
{
    /// <summary>
    /// Searches articles (SearchArticle) and videos (SearchVideo) for the typed query, or the "query" extra;
    /// a new query searches again.
    /// </summary>
    [Android.App.Activity(Label = "Search")]
    public class Search : AppCompatActivity
    {
        EditText searchBox;
        /// <summary>
        /// Null until the first search and set together with searchVideo, so SearchFor tests only
        /// this one.
        /// </summary>
        SearchArticle searchArticle;
        SearchVideo searchVideo;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.online_search);

            searchBox = FindViewById<EditText>(Resource.Id.search_edittext);
            FindViewById<Button>(Resource.Id.search_button).Click += Search_Click;

            // Null when the activity was opened without the extra, and then nothing is searched
            // until the button is pressed; an empty string still searches.
            string query = Intent.GetStringExtra("query");
            if (query != null)
            {
                searchBox.Text = query;
                SearchFor(query);
            }
        }

        private void Search_Click(object sender, EventArgs e)
        {
            SearchFor(searchBox.Text);
        }

        private void SearchFor(string query)
        {
            if (searchArticle == null)
            {
                searchArticle = new SearchArticle() { Arguments = LaunchArticle.Argument("query", query) };
                searchVideo = new SearchVideo() { Arguments = LaunchArticle.Argument("query", query) };
                SupportFragmentManager.BeginTransaction()
                    .Replace(Resource.Id.search_article_frame, searchArticle)
                    .Replace(Resource.Id.search_video_frame, searchVideo)
                    .Commit();
            }
            else
            {
                searchArticle.ReSearch(query);
                searchVideo.ReSearch(query);
            }
        }
    }
}
