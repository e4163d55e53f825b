/*
 * Fragment showing the latest articles, loading older ones as the user scrolls and newer ones on
 * pull-to-refresh. InitRecyclerView fetches the first page on the thread pool, then on the UI
 * thread sets up the layout manager, scroll listener and ContentListAdapter.
 * Onscrolllistener_LoadMoreEvent appends older pages and FetchNewComes inserts newer articles at
 * the top, each using an article id from mArticles as its cursor. Remote config decides whether
 * author data is loaded, whether critical articles are hidden, and through "recent" how many
 * articles may be loaded. Views and the adapter change only inside Activity?.RunOnUiThread, which
 * is skipped once the fragment has no activity.
 */
using Android.Content;
using Android.Graphics;
using Android.Support.Design.Widget;
using Android.Support.V7.App;
using Android.Support.V7.Widget;
using Android.Util;
using Android.Views;
using Android.Widget;
using SwipeRefreshLayout = Android.Support.V4.Widget.SwipeRefreshLayout;
using Com.Bumptech.Glide;
using Com.Bumptech.Glide.Request;
using Com.Bumptech.Glide.Request.Transition;
using Com.Github.Ybq.SpinKit;
using System;
using Debug = System.Diagnostics.Debug;
using Pref = Android.Support.V7.Preferences.PreferenceManager;
using Uri = Android.Net.Uri;
using Fragment = Android.Support.V4.App.Fragment;
using SOLVARIO.ChocoBarLib;
using Android.OS;
using Android.Support.V7.Preferences;

using Firebase.RemoteConfig;

namespace PelmeTia
{
    public class Latest : Fragment
    {
        private SwipeRefreshLayout swipeRefreshLayout;
        private RecyclerView recyclerView;
        ContentListAdapter adapter;
        private SpinKitView progressBar;
        /// <summary>
        /// True while an older page is being fetched; the load-more handler ignores scroll events
        /// until it is cleared.
        /// </summary>
        private bool loadingmore = false;
        /// <summary>
        /// Set once the end is reached, either by the "recent" cap or by a short page; the shown
        /// code never clears it.
        /// </summary>
        private bool nomore = false;
        private RelativeLayout mLayout;
        /// <summary>
        /// Starts empty, so a refresh before the first load succeeds finds no articles and retries
        /// the full load.
        /// </summary>
        private ListArticle mArticles = new ListArticle();
        private FirebaseRemoteConfig firebaseRemoteConfig;
        private Api api;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.ContentListSwipe, container, false);
            swipeRefreshLayout = view.FindViewById<SwipeRefreshLayout>(Resource.Id.swipeRefreshLayout);
            recyclerView = view.FindViewById<RecyclerView>(Resource.Id.recyclerView);
            progressBar = view.FindViewById<SpinKitView>(Resource.Id.progress);
            mLayout = view.FindViewById<RelativeLayout>(Resource.Id.layout);
            swipeRefreshLayout.Refresh += SwipeRefreshLayout_Refresh;
            api = Services.GetApiService();
            return view;
        }

        /// <summary>
        /// Remote config must be assigned before InitRecyclerView, which reads it in its callback.
        /// </summary>
        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            base.OnActivityCreated(savedInstanceState);
            firebaseRemoteConfig = Firebase.RemoteConfig.FirebaseRemoteConfig.Instance;
            InitRecyclerView();
        }

        void InitRecyclerView()
        {

            // The network call runs off the UI thread; its result is applied in the posted UI
            // callback.
            System.Threading.ThreadPool.QueueUserWorkItem(async o =>
            {

                try
                {
                    var fetchedArticles = await api.GetArticles(1,firebaseRemoteConfig.GetBoolean("list_load_author"));
                    Activity?.RunOnUiThread(() =>
                    {
                        if (fetchedArticles.success)
                        {
                            // With "hide_critical" on, critical articles are removed before the
                            // list ever sees them.
                            if(firebaseRemoteConfig.GetBoolean("hide_critical"))
                                fetchedArticles.articles.RemoveAll(x => x.critical == true);
                            mArticles = fetchedArticles.articles;

                            LinearLayoutManager layoutManager = new LinearLayoutManager(Activity, LinearLayoutManager.Vertical, false);

                            var onscrolllistener = new OnScrollListener(layoutManager, Activity);
                            onscrolllistener.LoadMoreEvent += Onscrolllistener_LoadMoreEvent;

                            recyclerView.AddOnScrollListener(onscrolllistener);

                            recyclerView.SetLayoutManager(layoutManager);
                            adapter = new ContentListAdapter(mArticles, Activity as AppCompatActivity, true);

                            recyclerView.SetAdapter(adapter);

                            // Shows the footer spinner so that scrolling to the end can ask for
                            // more.
                            adapter.SetShowProgress = true;
                        }
                        else
                        {
                            ChocoBar.InvokeBuilder().SetActivity(Activity).SetText(fetchedArticles.message).SetDuration(DurationLength.Long).Build().Show();
                        }
                    });
                }
                catch (Exception e)
                {
                    Log.Debug("Recent", "Some error");
                    Activity?.RunOnUiThread(() =>
                    {
                        Toast.MakeText(Activity, e.Message, ToastLength.Long).Show();
                    });
                }
                finally
                {
                    // The first-load spinner is hidden whether the fetch succeeded, failed or
                    // threw.
                    Activity?.RunOnUiThread(() =>
                    {
                        progressBar.Visibility = ViewStates.Gone;
                    });

                }



            });

        }

        private void Onscrolllistener_LoadMoreEvent(object sender, EventArgs e)
        {
            if (nomore || loadingmore)
            {
                return;
            }
            // Caps the total: with "recent" at 50 and 50 articles loaded, the footer is hidden,
            // nomore is set and a snackbar ends loading.
            if (mArticles.Count >= firebaseRemoteConfig.GetLong("recent"))
            {
                adapter.SetShowProgress = false;

                nomore = true;
                Snackbar.Make(mLayout, "No more Data", Snackbar.LengthLong).Show();
                return;
            }
            loadingmore = true;
            System.Threading.ThreadPool.QueueUserWorkItem(async o =>
            {
                try
                {
                    // The id of the second-to-last article is the cursor, so the list must hold at
                    // least two articles here.
                    var fetchedArticles = await api.GetArticlesLT(mArticles[mArticles.Count - 2]._id,firebaseRemoteConfig.GetBoolean("list_load_author"));
                    Activity?.RunOnUiThread(() =>
                    {
                        if (fetchedArticles.success)
                        {
                            // A page of fewer than 10 ends paging: 7 returned sets nomore. The
                            // count is taken before critical articles are removed, so hidden ones
                            // still count.
                            if(fetchedArticles.articles.Count < 10)
                            { 
                                nomore = true;
                            }
                            if(firebaseRemoteConfig.GetBoolean("hide_critical"))
                            fetchedArticles.articles.RemoveAll(x => x.critical == true);

                            adapter.addItems(fetchedArticles.articles);
                            // The footer disappears once the last page has been added.
                            if (nomore) adapter.SetShowProgress = false;
                        }
                        else
                        {
                            adapter.SetShowProgress = false;
                            Toast.MakeText(Activity, fetchedArticles.message, ToastLength.Long).Show();
                        }
                    });
                }
                catch (Exception ex)
                {
                    Activity?.RunOnUiThread(() =>
                    {
                        Log.Debug("Latest",ex.Message);
                        Toast.MakeText(Activity, ex.Message, ToastLength.Long).Show();
                    });
                }
                finally
                {
                    // Cleared on the UI thread after the callback above was posted, so a new load
                    // cannot start before these results are added.
                    Activity?.RunOnUiThread(() => loadingmore = false);
                }



            });


        }

        /// <summary>
        /// With articles loaded, a pull asks only for newer ones; otherwise the pull indicator
        /// stops, the spinner returns and the first page is fetched again.
        /// </summary>
        private void SwipeRefreshLayout_Refresh(object sender, EventArgs e)
        {
            if (mArticles != null && mArticles.Count > 0)
            {
                FetchNewComes();
                return;
            }
            swipeRefreshLayout.Refreshing = false;
            progressBar.Visibility = ViewStates.Visible;

            InitRecyclerView();
        }

        private void FetchNewComes()
        {
            System.Threading.ThreadPool.QueueUserWorkItem(async o =>
            {

                try
                {
                    // The first article's id is the cursor; results go in at position 0 and the
                    // list scrolls to the top to show them.
                    var fetchedArticles = await api.GetArticlesGT(mArticles[0]._id,firebaseRemoteConfig.GetBoolean("list_load_author"));
                    Activity?.RunOnUiThread(() =>
                    {
                        if (fetchedArticles.success)
                        {
                            if(firebaseRemoteConfig.GetBoolean("hide_critical"))
                                fetchedArticles.articles.RemoveAll(x => x.critical == true);
                            adapter.InsertItems(fetchedArticles.articles, 0);
                            recyclerView.SmoothScrollToPosition(0);
                        }
                    });
                }
                catch (Exception ex)
                {
                    Activity?.RunOnUiThread(() =>
                    {
                        Toast.MakeText(Activity, ex.Message, ToastLength.Long).Show();
                    });
                }
                finally
                {
                    // Stops the pull indicator in every outcome; an unsuccessful response changes
                    // nothing else.
                    Activity?.RunOnUiThread(() =>
                    {
                        swipeRefreshLayout.Refreshing = false;
                    });

                }



            });
        }
       
    }

}
