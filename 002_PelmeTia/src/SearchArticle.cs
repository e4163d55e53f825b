/*
 * Runs a text search for articles and shows the results in a list that pages in more as the user
 * scrolls. The query comes from the "query" argument, and ReSearch lets the host rerun the search
 * with new text. Unlike the category and author lists, paging here is by page number, kept in page
 * and advanced only when a page arrives successfully. InitData rebuilds the list and resets
 * nomore, while the scroll handler appends later pages, guarded by loadingmore.
 */
using System;
using System.Threading;
using Android.OS;
using Android.Support.Design.Widget;
using Android.Support.V4.App;
using Android.Support.V7.App;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using Com.Github.Ybq.SpinKit;
using SOLVARIO.ChocoBarLib;

namespace PelmeTia
{
    public class SearchArticle : Android.Support.V4.App.Fragment
    {
        RecyclerView recyclerView;
        SpinKitView progress;
        ContentListAdapter adapter;
        ListArticle mArticles = new ListArticle ();
        bool loadingmore = false;
        bool nomore = false;
        Firebase.RemoteConfig.FirebaseRemoteConfig firebaseRemoteConfig;
        TextView result;
        /// <summary>
        /// The last page loaded successfully; set to 1 by each new search and incremented only on a
        /// successful next page.
        /// </summary>
        int page;
        Api api;

        /// <summary>
        /// Holds the current search text so load-more requests use the same query as the list on
        /// screen.
        /// </summary>
        string query = "";
        public override void OnCreate (Bundle savedInstanceState)
        {
            base.OnCreate (savedInstanceState);
        }

        public override View OnCreateView (LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate (Resource.Layout.SearchArticle, container, false);
            recyclerView = view.FindViewById<RecyclerView> (Resource.Id.recyclerView);
            progress = view.FindViewById<SpinKitView> (Resource.Id.progress);
            result = view.FindViewById<TextView> (Resource.Id.result);
            api = Services.GetApiService ();
            return view;
        }

        public override void OnActivityCreated (Bundle savedInstanceState)
        {
            base.OnActivityCreated (savedInstanceState);
            // Requires a "query" string argument; the first search runs as soon as the activity
            // exists.
            query = Arguments.GetString ("query");
            InitData (query);

        }

        void InitData (string text)
        {
           
            // Activity is used without a null check here, so InitData expects the fragment to be
            // attached.
            Activity.RunOnUiThread (() => {
                progress.Visibility = ViewStates.Visible;
                result.Visibility = ViewStates.Gone;
            });
           
            ThreadPool.QueueUserWorkItem (async (e) =>
             {
                 // Cleared before each search so a previous query that hit its end doesn't stop
                 // paging the new one.
                 nomore = false;
                 try {
                     var data = await api.SearchByQuery (text, 1, false);
                     Activity?.RunOnUiThread (() => {
                         if (data.success) {
                             page = 1;
                             mArticles = data.articles;
                             LinearLayoutManager layoutManager = new LinearLayoutManager (Activity, LinearLayoutManager.Vertical, false);
                             OnScrollListener onScrollListener = new OnScrollListener (layoutManager, this.Activity);
                             onScrollListener.LoadMoreEvent += Onscrolllistener_LoadMoreEvent;
                             recyclerView.AddOnScrollListener (onScrollListener);
                             recyclerView.SetLayoutManager (layoutManager);
                             adapter = new ContentListAdapter (mArticles, Activity as AppCompatActivity, true);
                             recyclerView.SetAdapter (adapter);

                             // Under 10 results means a single page, e.g. 6 hits hides the footer
                             // and sets nomore; 10 keeps the footer for a page-2 request.
                             if (data.articles.Count < 10) {
                                 adapter.SetShowProgress = false;
                                 nomore = true;
                             } else {
                                 adapter.SetShowProgress = true;
                             }
                         } else {
                             // An unsuccessful response clears the list and shows the "No result
                             // found" text instead.
                             recyclerView.SetAdapter (null);
                             result.Text = "No result found";
                             result.Visibility = ViewStates.Visible;
                         }
                     });
                 } catch (Exception e1) {
                     Activity?.RunOnUiThread (() => {
                         Snackbar.Make (recyclerView, e1.Message, Snackbar.LengthLong).Show ();
                     });
                 } finally {
                     Activity?.RunOnUiThread (() => {
                         progress.Visibility = ViewStates.Gone;
                     });
                 }

             });
        }

        /// <summary>
        /// Replaces the stored query and reruns the search; with no argument the query becomes the
        /// empty string.
        /// </summary>
        public void ReSearch (string _query="")
        {
            query = _query;
            InitData (query);
        }
        void Onscrolllistener_LoadMoreEvent (object sender, EventArgs e)
        {
            if (nomore || loadingmore) {
                return;
            }
            loadingmore = true;
            ThreadPool.QueueUserWorkItem (async (o) =>
           {
               try {
                   // Requests the page after the last one loaded, e.g. page 2 after the first
                   // search.
                   MasterObject data = await api.SearchByQuery (query, page + 1, false);
                   Activity?.RunOnUiThread (() => {
                       if (data.success) {
                           // Advanced only on success, so a failed page is requested again on the
                           // next scroll.
                           page++;
                           adapter.addItems (data.articles);
                           if (data.articles.Count < 10) {
                               adapter.SetShowProgress = false;
                               nomore = true;
                           }
                       } else {
                           adapter.SetShowProgress = false;
                           Snackbar.Make (recyclerView, data.message, Snackbar.LengthLong).Show ();
                       }
                   });
               } catch (Exception e1) {
                   Activity?.RunOnUiThread (() => {
                       Snackbar.Make (recyclerView, e1.Message, Snackbar.LengthLong).Show ();
                   });
               }
               // Runs after either outcome because the catch swallows the exception, letting the
               // next scroll load again.
               Activity?.RunOnUiThread (() => loadingmore = false);
           });
        }
    }
}
