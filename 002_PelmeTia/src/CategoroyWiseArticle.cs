/*
 * Shows the articles of one category as a list that loads older items on scroll and newer ones on
 * swipe-to-refresh. The category comes from the "category" argument as JSON, and every request
 * passes the remote-config flag "list_load_author" as its third argument. OnActivityCreated loads
 * the first page, which creates the layout manager, scroll listener and adapter. The scroll
 * handler then pages backward from an item's id, and the refresh handler pages forward from the
 * first item's id. The fields mArticles, adapter, loadingmore and nomore link these paths, so
 * load-more and refresh only work after a first load has succeeded.
 */
using System;
using System.Linq;
using System.Text;
using System.Threading;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Android.Support.V4.Widget;
using Android.Support.V7.Widget;
using Android.Support.Design.Widget;
using Android.Support.V4.App;
using Com.Github.Ybq.SpinKit;
using Firebase.RemoteConfig;
using Android.Support.V7.App;
using SOLVARIO.ChocoBarLib;
using Newtonsoft.Json;

namespace PelmeTia
{
    public class CategoroyWiseArticle : Android.Support.V4.App.Fragment
    {
        SwipeRefreshLayout swipeRefreshLayout;
        RecyclerView recyclerView;
        /// <summary>
        /// Empty until the first page arrives, so the refresh handler can tell "nothing loaded"
        /// from "loaded" by Count alone.
        /// </summary>
        ListArticle mArticles = new ListArticle ();
        ContentListAdapter adapter;
        SpinKitView progressBar;
        /// <summary>
        /// Guards the older-page request so scroll events arriving while one is pending return
        /// early.
        /// </summary>
        bool loadingmore = false;
        /// <summary>
        /// Stays true once set; no further older-page request is made for this list.
        /// </summary>
        bool nomore = false;
        RelativeLayout mLayout;
        FirebaseRemoteConfig firebaseRemoteConfig;

        Api api;

        Category category;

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
            // Needs a "category" argument containing a JSON Category; its _id is sent with each
            // request.
            category = JsonConvert.DeserializeObject<Category> (Arguments.GetString ("category"));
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
            // Work starts on the thread pool and reaches the views only through
            // Activity?.RunOnUiThread, which does nothing once the fragment has lost its activity.
            ThreadPool.QueueUserWorkItem (async (e) =>
             {
                 try {
                     // The remote-config boolean is read on each call, so a changed value applies
                     // to the next request.
                     var data = await api.GetArticleByCategory (category._id, 1, firebaseRemoteConfig.GetBoolean ("list_load_author"));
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
                             // Fewer than 10 results marks the end, e.g. 4 articles sets nomore;
                             // 10 or more turns the adapter's progress flag on to invite a further
                             // load.
                             if (data.articles.Count < 10) {
                                 nomore = true;
                             } else {
                                 adapter.SetShowProgress = true;
                             }
                         } else {
                             // An unsuccessful response leaves the list without an adapter and
                             // shows the server's message.
                             ChocoBar.InvokeBuilder ().SetActivity (Activity).SetText (data.message).SetDuration (DurationLength.Long).Build ().Show ();
                         }
                     });
                 } catch (Exception e1) {
                     Log.Debug ("Recent", "Some error");
                     Activity?.RunOnUiThread (() => {
                         Toast.MakeText (Activity, e1.Message, ToastLength.Long).Show ();
                     });
                 } finally {
                     // Hides the spinner in every outcome, including a thrown exception.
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
            // Total loaded articles are capped by the remote-config long "recent"; reaching it,
            // e.g. 20 loaded with a cap of 20, hides the footer, sets nomore and shows a snackbar.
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
                     // Pages back from the second-to-last item's id, e.g. index 18 of 20 loaded;
                     // the list holds at least 10 here, since nomore would otherwise already be
                     // set.
                     var data = await api.GetArticleByCategoryLT (category._id, mArticles [mArticles.Count - 2]._id, firebaseRemoteConfig.GetBoolean ("list_load_author"));
                     Activity?.RunOnUiThread (() => {
                         if (data.success) {
                             adapter.addItems (data.articles);
                             // A short page ends paging and removes the loading footer.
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
                     // Reset on the UI thread in finally so an error doesn't block later loads.
                     Activity?.RunOnUiThread (() => loadingmore = false);
                 }
             });
        }


        private void SwipeRefreshLayout_Refresh (object sender, EventArgs e)
        {
            // A non-empty list fetches only newer articles; an empty one hides the pull indicator,
            // shows the spinner and repeats the first load.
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
                     // Fetches articles newer than mArticles[0]; on success they are inserted at
                     // the top and the list scrolls there.
                     var data = await api.GetArticleByCategoryGT (category._id, mArticles [0]._id, firebaseRemoteConfig.GetBoolean ("list_load_author"));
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
                         // Always ends the pull-to-refresh animation, whatever the request's
                         // outcome.
                         swipeRefreshLayout.Refreshing=false;
                     });
                 }

             });
        }
    }
}
