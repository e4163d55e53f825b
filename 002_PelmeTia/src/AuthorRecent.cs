/*
 * Shows one author's articles as a list that pages older items in on scroll and pulls newer ones
 * in on swipe-to-refresh. OnCreateView binds the views, reads the author from the "user" argument
 * as JSON and gets the API service. OnActivityCreated then loads the first page, which builds the
 * layout manager, scroll listener and adapter. Later loads fetch older articles by the id of an
 * item near the end, and refresh fetches articles newer than the first item's id. The fields
 * mArticles, adapter, loadingmore and nomore are shared by all three paths, and load-more and
 * refresh both depend on the adapter that the first load creates.
 */
using System;
using System.Linq;
using System.Threading;
using Android.OS;
using Android.Support.Design.Widget;
using Android.Support.V4.App;
using Android.Support.V4.Widget;
using Android.Support.V7.App;
using Android.Support.V7.Widget;
using Android.Util;
using Android.Views;
using Android.Widget;
using Com.Github.Ybq.SpinKit;
using Firebase.RemoteConfig;
using Newtonsoft.Json;
using SOLVARIO.ChocoBarLib;

namespace PelmeTia
{
    public class AuthorRecent : Android.Support.V4.App.Fragment
    {
        SwipeRefreshLayout swipeRefreshLayout;
        RecyclerView recyclerView;
        /// <summary>
        /// Starts empty rather than null, so a refresh before the first load succeeds sees Count 0
        /// and reloads from scratch instead of indexing an empty list.
        /// </summary>
        ListArticle mArticles = new ListArticle ();
        ContentListAdapter adapter;
        SpinKitView progressBar;
        /// <summary>
        /// Set while an older-page request is in flight so repeated scroll events don't start
        /// overlapping requests.
        /// </summary>
        bool loadingmore = false;
        /// <summary>
        /// Once true, scrolling never requests again: set after a page shorter than 10 or when the
        /// remote-config cap is reached.
        /// </summary>
        bool nomore = false;
        RelativeLayout mLayout;
        FirebaseRemoteConfig firebaseRemoteConfig;

        Api api;

        User user;

        public override void OnCreate (Bundle savedInstanceState)
        {
            base.OnCreate (savedInstanceState);
        }

        public override View OnCreateView (LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate (Resource.Layout.CategoryWiseArticles, container, false);
            swipeRefreshLayout = view.FindViewById<SwipeRefreshLayout> (Resource.Id.swipeRefreshLayout);
            recyclerView = view.FindViewById<RecyclerView> (Resource.Id.trending_recyclerview);
            progressBar = view.FindViewById<SpinKitView> (Resource.Id.progress);
            mLayout = view.FindViewById<RelativeLayout> (Resource.Id.mLayout);
            swipeRefreshLayout.Refresh += SwipeRefreshLayout_Refresh;
            // Requires a "user" argument holding JSON for a User; its _id keys every request
            // below.
            user = JsonConvert.DeserializeObject<User> (Arguments.GetString ("user"));
            api = Services.GetApiService ();
            return view;
        }
        public override void OnActivityCreated (Bundle savedInstanceState)
        {
            base.OnActivityCreated (savedInstanceState);
            firebaseRemoteConfig = FirebaseRemoteConfig.Instance;
            InitRecyclerView ();
        }

        private void InitRecyclerView ()
        {

            // The network call runs on a thread-pool thread, and every view change is posted back
            // with Activity?.RunOnUiThread, which is skipped if the fragment is no longer
            // attached.
            ThreadPool.QueueUserWorkItem (async (e) =>
             {
                 try {
                     // Always asks for page 1; later pages are fetched by article id, not page
                     // number.
                     var data = await api.GetArticlesByAuthor (user._id, 1, false);
                     Activity?.RunOnUiThread (() => {
                         if (data.success) {
                             mArticles = data.articles;
                             LinearLayoutManager layoutManager = new LinearLayoutManager (Activity, LinearLayoutManager.Vertical, false);
                             OnScrollListener onScrollListener = new OnScrollListener (layoutManager, this.Activity);
                             onScrollListener.LoadMoreEvent += Onscrolllistener_LoadMoreEvent;
                             recyclerView.AddOnScrollListener (onScrollListener);
                             recyclerView.SetLayoutManager (layoutManager);
                             adapter = new ContentListAdapter (mArticles, Activity as AppCompatActivity, true);
                             recyclerView.SetAdapter (adapter);
                             // A page under 10 items is taken as the last one, e.g. 7 articles
                             // sets nomore and leaves the footer off; exactly 10 turns the
                             // adapter's progress flag on so more can be loaded.
                             if (data.articles.Count < 10) {
                                 nomore = true;
                             } else {
                                 adapter.SetShowProgress = true;
                             }
                         } else {
                             ChocoBar.InvokeBuilder ().SetActivity (Activity).SetText (data.message).SetDuration (DurationLength.Long).Build ().Show ();
                         }
                     });
                 } catch (Exception e1) {
                     Log.Debug ("Recent", "Some error");
                     Activity?.RunOnUiThread (() => {
                         Toast.MakeText (Activity, e1.Message, ToastLength.Long).Show ();
                     });
                 } finally {
                     // Runs after success, an unsuccessful response or an exception alike, so the
                     // spinner never stays up.
                     Activity?.RunOnUiThread (() => {
                         progressBar.Visibility = ViewStates.Gone;
                     });
                 }
             });
        }
        private void Onscrolllistener_LoadMoreEvent (object sender, EventArgs e)
        {
            if (nomore || loadingmore) {
                return;
            }
            // The remote-config value "recent" caps how many articles this list loads, e.g. with a
            // cap of 30 and 30 loaded, the footer is hidden and loading stops for good.
            if (mArticles.Count >= firebaseRemoteConfig.GetLong ("recent")) {
                adapter.SetShowProgress = false;
                nomore = true;
                Snackbar.Make (mLayout, "No more Data", Snackbar.LengthLong).Show ();
                return;
            }
            loadingmore = true;
            ThreadPool.QueueUserWorkItem (async (o) =>
             {
                 try {
                     // The cursor is the id of the second-to-last loaded article, e.g. with 10
                     // loaded it is index 8; reaching here needs at least 2 items, which a first
                     // page of 10 or more guarantees.
                     var data = await api.GetArticlesByAuthorLT (user._id, mArticles [mArticles.Count - 2]._id, false);
                     Activity?.RunOnUiThread (() => {
                         if (data.success) {
                             adapter.addItems (data.articles);
                             if (data.articles.Count < 10) {
                                 adapter.SetShowProgress = false;
                                 nomore = true;
                             }
                         } else {
                             adapter.SetShowProgress = false;
                             Toast.MakeText (Activity, data.message, ToastLength.Long).Show ();
                         }
                     });
                 } catch (Exception e2) {
                     this.Activity?.RunOnUiThread (() => {
                         Log.Debug ("Latest", e2.Message);
                         Toast.MakeText (Activity, e2.Message, ToastLength.Long).Show ();
                     });
                 } finally {
                     // Cleared in finally on the UI thread, so a failed or thrown request still
                     // lets the next scroll try again.
                     Activity?.RunOnUiThread (() => loadingmore = false);
                 }
             });
        }

        private void SwipeRefreshLayout_Refresh (object sender, EventArgs e)
        {
            // With articles shown, only newer ones are fetched; with none, the refresh indicator
            // is dropped at once and the full spinner and first-page load take over.
            if (mArticles != null && mArticles.Count > 0) {
                FetchNewComes ();
            } else {
                swipeRefreshLayout.Refreshing = false;
                progressBar.Visibility = ViewStates.Visible;
                InitRecyclerView ();
            }
        }

        private void FetchNewComes ()
        {
            ThreadPool.QueueUserWorkItem (async (e) =>
             {
                 try {
                     // Asks for articles newer than the first one shown; a successful result is
                     // inserted at position 0 and the list scrolls to the top, while an
                     // unsuccessful one is ignored without a message.
                     var data = await api.GetArticlesByAuthorGT (user._id, mArticles [0]._id, false);
                     Activity?.RunOnUiThread (() => {
                         if (data.success) {
                             adapter.InsertItems (data.articles, 0);
                             recyclerView.SmoothScrollToPosition (0);
                         }
                     });
                 } catch (Exception e1) {
                     Activity?.RunOnUiThread (() => {
                         Toast.MakeText (Activity, e1.Message, ToastLength.Long).Show ();
                     });
                 } finally {
                     Activity?.RunOnUiThread (() => {
                         swipeRefreshLayout.Refreshing = false;
                     });
                 }

             });
        }
    }
}
