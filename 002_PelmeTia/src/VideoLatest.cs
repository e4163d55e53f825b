/*
 * A fragment that lists the latest videos with paging in both directions. InitRecyclerView loads
 * the first page on a thread-pool thread, then on the UI thread sets up the layout manager, the
 * scroll listener and the adapter. Scrolling raises LoadMoreEvent, which fetches items relative to
 * the end of the list. Pull-to-refresh fetches items newer than the first one and inserts them at
 * the top, or reloads from scratch when nothing has been loaded yet. The fields mVideos, nomore
 * and loadingmore are shared across these paths, and any page of fewer than 10 items marks the
 * end.
 */
using System;
using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using Android.Support.V7.Widget;
using SOLVARIO.ChocoBarLib;
using Android.Support.V4.Widget;
using Com.Github.Ybq.SpinKit;
using Android.Util;
using Firebase.RemoteConfig;

namespace PelmeTia
{
    public class VideoLatest : Fragment
    {
        SwipeRefreshLayout swipeRefreshLayout;
        RecyclerView recyclerView;
        ListVideo mVideos = new ListVideo();
        VideoListAdapter adapter;
        SpinKitView progressBar;
        /// <summary>
        /// loadingmore prevents overlapping page requests; nomore stops paging once a short page
        /// has arrived.
        /// </summary>
        bool loadingmore = false;
        bool nomore = false;

        RelativeLayout mLayout;
        FirebaseRemoteConfig firebaseRemoteConfig;
        Api api;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_recent, container, false);

            swipeRefreshLayout = view.FindViewById<SwipeRefreshLayout>(Resource.Id.swiperefresh);
            recyclerView = view.FindViewById<RecyclerView>(Resource.Id.recyclerview);
            progressBar = view.FindViewById<SpinKitView>(Resource.Id.progressBar);
            mLayout = view.FindViewById<RelativeLayout>(Resource.Id.mLayout);

            swipeRefreshLayout.Refresh += SwipeRefreshLayout_Refresh;
            api = Services.GetApiService();
            return view;
        }

        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            base.OnActivityCreated(savedInstanceState);
            firebaseRemoteConfig = FirebaseRemoteConfig.Instance;
            // Setup waits until the activity exists because the layout manager and adapter are
            // built with it.
            InitRecyclerView();
        }

        private void InitRecyclerView()
        {
            // The network call runs off the UI thread. Every UI change goes through
            // Activity?.RunOnUiThread, so those changes are skipped if the fragment has been
            // detached.
            System.Threading.ThreadPool.QueueUserWorkItem(async (o) =>
            {
                try
                {
                    var data = await api.GetVideos(1);
                    
                    Activity?.RunOnUiThread(() =>
                    {
                        if (data.success)
                        {
                            mVideos = data.videos;
                            var layoutManager = new LinearLayoutManager(Activity, LinearLayoutManager.Vertical, false);

                            var scrolllistener = new OnScrollListener(layoutManager, Activity);
                            scrolllistener.LoadMoreEvent += Onscrolllistener_LoadMoreEvent;
                            recyclerView.AddOnScrollListener(scrolllistener);

                            recyclerView.SetLayoutManager(layoutManager);
                            adapter = new VideoListAdapter(mVideos, Activity as Android.Support.V7.App.AppCompatActivity, true);
                            recyclerView.SetAdapter(adapter);

                            // A first page of fewer than 10 items means there is nothing more to
                            // load. For example, with 7 items nomore is set; with 10, the adapter
                            // shows its loading footer.
                            if (data.videos.Count < 10)
                                nomore = true;
                            else
                                adapter.SetShowProgress = true;
                        }
                        else
                        {
                            ChocoBar.InvokeBuilder()
                                .SetActivity(Activity)
                                .SetText(data.message)
                                .SetDuration(SOLVARIO.ChocoBarLib.DurationLength.Long)
                                .Build().Show();
                        }
                    });
                }
                catch (Exception ex)
                {
                    Log.Debug("Recent", "Some error");
                    Activity?.RunOnUiThread(() =>
                    {
                        Toast.MakeText(Activity, ex.Message, ToastLength.Long).Show();
                    });
                }
                finally
                {
                    Activity?.RunOnUiThread(() =>
                    {
                        // The spinner is hidden whether the load succeeded, failed or threw.
                        progressBar.Visibility = ViewStates.Gone;
                    });
                }
            });
        }

        private void Onscrolllistener_LoadMoreEvent(object sender, EventArgs e)
        {
            // Returns early while a request is in flight or after the last page, so repeated
            // scroll events cause only one fetch at a time.
            if (nomore || loadingmore)
                return;

            loadingmore = true;
            System.Threading.ThreadPool.QueueUserWorkItem(async (o) =>
            {

                try
                {
                    // Uses the _id of the second-to-last item as the paging cursor; with 10 videos
                    // loaded, that is mVideos[8].
                    var data = await api.GetVideosLT(mVideos[mVideos.Count - 2]._id);
                    
                    Activity?.RunOnUiThread(() =>
                    {
                        if (data.success)
                        {
                            adapter.addItems(data.videos);
                            // A short page ends paging and hides the footer.
                            if (data.videos.Count < 10)
                            {
                                adapter.SetShowProgress = false;
                                nomore = true;
                            }
                        }
                        else
                        {
                            // On a failure reply the footer is hidden but nomore stays false, so a
                            // later scroll can retry.
                            adapter.SetShowProgress = false;
                            Toast.MakeText(Activity, data.message, ToastLength.Long).Show();
                        }
                    });
                }
                catch (Exception ex)
                {
                    Activity?.RunOnUiThread(() =>
                    {
                        Log.Debug("Latest", ex.Message);
                        Toast.MakeText(Activity, ex.Message, ToastLength.Long).Show();
                    });
                }
                finally
                {
                    // The reset runs on the UI thread and only after the request has finished,
                    // which allows the next load.
                    Activity?.RunOnUiThread(() => loadingmore = false);
                }
            });
        }

        private void SwipeRefreshLayout_Refresh(object sender, EventArgs e)
        {
            // With items loaded, only newer ones are fetched. Otherwise the swipe indicator is
            // cleared at once and the full first load runs again behind the spinner.
            if(mVideos != null && mVideos.Count > 0)
                FetchNewComes();
            else
            {
                swipeRefreshLayout.Refreshing = false;
                progressBar.Visibility = ViewStates.Visible;
                InitRecyclerView();
            }
        }

        private void FetchNewComes()
        {
            System.Threading.ThreadPool.QueueUserWorkItem(async (o) =>
            {
                try
                {
                    // The first item's _id is the cursor for videos newer than what is shown.
                    var data = await api.GetVideosGT(mVideos[0]._id);
                    
                    Activity?.RunOnUiThread(() =>
                    {
                        if (data.success)
                        {
                            // New items go in at position 0, and the list scrolls up so they are
                            // visible.
                            adapter.InsertItems(data.videos, 0);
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
                    Activity?.RunOnUiThread(() =>
                    {
                        // The refresh indicator is cleared whatever the outcome.
                        swipeRefreshLayout.Refreshing = false;
                    });
                }
            });
        }
    }
}
