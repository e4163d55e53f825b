/*
 * Searches videos by a text query and shows the results in a list that loads further pages as the
 * user scrolls. The first query comes from the fragment arguments in OnActivityCreated, and
 * ReSearch lets the host run another one. InitData fetches page 1 and rebuilds the list, while
 * Onscrolllistener_LoadMoreEvent appends the next page. The page, nomore and loadingmore fields
 * link the two, so paging stops after a short page and only one next-page request runs at a time.
 */
using Android.OS;
using Android.Support.V4.App;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using Com.Github.Ybq.SpinKit;
using Firebase.RemoteConfig;
using Android.Content;
using Android.Gms.Tasks;
using Android.Util;
using Android.Support.V7.App;
using Firebase.Analytics;
using System;
using Android.Support.Design.Widget;
using Android.Support.V4.View;
using System.Threading;

namespace PelmeTia
{
    public class SearchVideo : Fragment
    {
        RecyclerView recyclerView;
        SpinKitView progress;
        ListVideo mVideos = new ListVideo();
        VideoListAdapter adapter;
        /// <summary>
        /// True while a next-page request is running. It is set before the request starts and
        /// cleared on the UI thread after the request ends.
        /// </summary>
        bool loadingmore;
        /// <summary>
        /// Set once a page returns fewer than 10 videos; scroll events are then ignored until a new
        /// search resets it.
        /// </summary>
        bool nomore;
        string query = "";

        FirebaseRemoteConfig firebaseRemoteConfig;
        TextView result;
        /// <summary>
        /// The last page loaded successfully. It is raised only after a next page succeeds, so a
        /// failed request retries the same page number.
        /// </summary>
        int page;
        Api api;



        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container,
            Bundle savedInstanceState)
        {
            var output_view = inflater.Inflate(Resource.Layout.search_video, container, false);

            recyclerView = output_view.FindViewById<RecyclerView>(Resource.Id.explore_recycler_view);
            progress = output_view.FindViewById<SpinKitView>(Resource.Id.explore_progress_bar);
            result = output_view.FindViewById<TextView>(Resource.Id.search_result);

            api = Services.GetApiService();


        


            return output_view;
        }

        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            base.OnActivityCreated(savedInstanceState);

            query = Arguments.GetString("query");

            InitData(query);
        }

        public void ReSearch(string _query = "")
        {
            query = _query;
            InitData(query);
        }

        private void InitData(string text)
        {
            // Unlike the later calls, this one uses Activity without a null check, so InitData
            // needs an attached fragment.
            Activity.RunOnUiThread(() =>
            {
                progress.Visibility = ViewStates.Visible;
                result.Visibility = ViewStates.Gone;
            });
            
            ThreadPool.QueueUserWorkItem(async (o) =>
            {
                nomore = false;
                try
                {
                    MasterObject data = await api.SearchVideosByQuery(text, 1);
                    Activity?.RunOnUiThread(() =>
                    {
                        if (data.success)
                        {
                            page = 1;
                            mVideos = data.videos;

                            // Each successful search builds a new layout manager, scroll listener
                            // and adapter around the fresh list, starting again from page 1.
                            LinearLayoutManager linearLayoutManager = new LinearLayoutManager(recyclerView.Context);
                            OnScrollListener onScrollListener = new
                                OnScrollListener(linearLayoutManager, Activity);
                            onScrollListener.LoadMoreEvent += Onscrolllistener_LoadMoreEvent;
                            recyclerView.AddOnScrollListener(onScrollListener);
                            recyclerView.SetLayoutManager(linearLayoutManager);
                            adapter = new VideoListAdapter(mVideos, Activity as AppCompatActivity, true);
                            recyclerView.SetAdapter(adapter);

                            // A page holding fewer than 10 videos is treated as the last one. For
                            // example, 7 results set nomore and hide the footer progress, while 10
                            // keep it shown and let scrolling request page 2.
                            if (data.videos.Count < 10)
                            {
                                adapter.SetShowProgress = false;
                                nomore = true;
                            }
                            else
                            {
                                adapter.SetShowProgress = true;
                            }
                        }
                        else
                        {
                            // On an unsuccessful response the list is cleared and the text label
                            // is shown in its place.
                            recyclerView.SetAdapter(null);
                            result.Text = "No result found";
                            result.Visibility = ViewStates.Visible;
                        }

                    });
                }
                catch (Exception e)
                {
                    Activity?.RunOnUiThread(() => { Snackbar.Make(recyclerView, e.Message, Snackbar.LengthShort).Show(); });
                }
                finally
                {
                    Activity?.RunOnUiThread(() =>
                    {
                        progress.Visibility = ViewStates.Gone;
                    });
                }
            });
        }

        private void Onscrolllistener_LoadMoreEvent(object sender, EventArgs e)
        {
            // Ignores scroll events once the results are exhausted or while an earlier request is
            // still running.
            if (nomore || loadingmore)
                return;
            loadingmore = true;
            ThreadPool.QueueUserWorkItem(async (o) => {

                try
                {
                    MasterObject data = await api.SearchVideosByQuery(query, page + 1);
                    Activity?.RunOnUiThread(() =>
                    {
                        if (data.success)
                        {
                            page++;
                            adapter.addItems(data.videos);
                            if (data.videos.Count < 10)
                            {
                                adapter.SetShowProgress = false;
                                nomore = true;
                            }
                        }
                        else
                        {
                            // A failure hides the footer but leaves nomore false, so a later
                            // scroll can retry the same page.
                            adapter.SetShowProgress = false;
                            Snackbar.Make(recyclerView, data.message, Snackbar.LengthShort).Show();
                        }
                    });

                }
                catch (Exception ex)
                {
                    Activity?.RunOnUiThread(() => { Snackbar.Make(recyclerView, ex.Message, Snackbar.LengthShort).Show(); });
                }
                // Posted after the result handler, so loadingmore clears only once the new items
                // are added or the error is shown. The catch above handles every exception, so
                // this line is reached either way.
                Activity?.RunOnUiThread(() => loadingmore = false);
            });
        }
    }
}
