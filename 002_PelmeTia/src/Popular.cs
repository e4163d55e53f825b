/*
 * Shows the most-viewed articles as up to four rows, for the last 7, 28, 91 and 182 days, through
 * NestedAdapter. The four requests run one after another on a pool thread. Each result is added on
 * the UI thread as soon as it arrives, so rows appear in order. The spinner stays until the first
 * response, and then a progress row sits at the end until the last one. Pull-to-refresh starts the
 * same load again with a new list and a new adapter.
 */
using System;
using System.Collections.Generic;
using Android.Support.V7.Widget;
using Android.Support.V7.Preferences;
using Android.Views;
using Android.Widget;
using AmulyaKhare.TextDrawableLib;
using Android.Graphics;
using Android.Support.V4.Content;
using Notification = Android.App.Notification;
using Android.App;
using Android.Support.V7.App;
using SwipeRefreshLayout = Android.Support.V4.Widget.SwipeRefreshLayout;
using Android.OS;
using Com.Github.Ybq.SpinKit;
using Fragment = Android.Support.V4.App.Fragment;

namespace PelmeTia
{
    public class Popular : Fragment
    {
        private SwipeRefreshLayout swipeRefreshLayout;
        private SpinKitView progress;
        private RecyclerView recyclerView;
        private NestedAdapter adapter;
        List<MasterObject> list;
        private Api api;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.RecyclerWithProgress, container, false);
            swipeRefreshLayout = view.FindViewById<SwipeRefreshLayout>(Resource.Id.swipeRefreshLayout);
            progress = view.FindViewById<SpinKitView>(Resource.Id.progress);
            recyclerView = view.FindViewById<RecyclerView>(Resource.Id.recyclerView);
            list = new List<MasterObject>();
            api = Services.GetApiService();
            swipeRefreshLayout.Refresh += SwipeRefreshLayout_Refresh;
            return view;
        }


        /// <summary>
        /// Loading starts once the view exists, because InitData uses the views found in
        /// OnCreateView.
        /// </summary>
        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            InitData();
        }



        /// <summary>
        /// The spinner comes back and the pull indicator is cleared at once, because InitData only
        /// queues the work and returns.
        /// </summary>
        private void SwipeRefreshLayout_Refresh(object sender, EventArgs e)
        {
            progress.Visibility = ViewStates.Visible;
            InitData();
            swipeRefreshLayout.Refreshing = false;
        }



        private void InitData()
        {

            LinearLayoutManager layoutManager = new LinearLayoutManager(recyclerView.Context);
            recyclerView.SetLayoutManager(layoutManager);


            // each load fills its own list through its own adapter, so a refresh leaves out what an earlier load still brings
            list = new List<MasterObject>();
            var adapter = this.adapter = new NestedAdapter(list, Activity as AppCompatActivity, true);
            recyclerView.SetAdapter(adapter);
            // On the new empty list this finds no progress row and adds none.
            adapter.SetShowProgress = false;
            list.Clear();

            System.Threading.ThreadPool.QueueUserWorkItem(async o =>
            {
                try
                {
                    // The number passed is the span in days named by the row's heading.
                    var weekly = await api.GetMostViewed(7);
                    // Activity is null once the fragment is detached. The UI update is then
                    // skipped, while the remaining requests still run.
                    Activity?.RunOnUiThread(() =>
                    {
                        if (weekly.success)
                        {
                            adapter.AddItem(new MasterObject()
                            {
                                heading = "Last 7 days",
                                articles = weekly.articles
                            });

                        }
                        else
                        {
                            // A failed response only shows a toast, and the next request still
                            // runs.
                            Toast.MakeText(View.Context, weekly.message, ToastLength.Short).Show();
                        }

                        // After the first response the spinner goes away and a progress row
                        // appears, so the rows that follow are inserted above it by AddItem.
                        progress.Visibility = ViewStates.Gone;
                        adapter.SetShowProgress = true;



                    });


                    // Awaiting the requests one after another fixes the row order at 7, 28, 91,
                    // then 182 days.
                    var monthly = await api.GetMostViewed(28);

                    Activity?.RunOnUiThread(() =>
                    {
                        if (monthly.success)
                        {

                            adapter.AddItem(new MasterObject()
                            {
                                heading = "Last 28 days",
                                articles = monthly.articles
                            });
                        }
                        else
                        {
                            Toast.MakeText(View.Context, monthly.message, ToastLength.Short).Show();
                        }
                    });

                    var quarterly = await api.GetMostViewed(91);
                    Activity?.RunOnUiThread(() =>
                    {
                        if (quarterly.success)
                        {
                            adapter.AddItem(new MasterObject()
                            {
                                heading = "Last 3 months",
                                articles = quarterly.articles
                            });
                        }
                        else
                        {
                            Toast.MakeText(View.Context, quarterly.message, ToastLength.Short).Show();
                        }
                    });

                    var semi = await api.GetMostViewed(182);
                    Activity?.RunOnUiThread(() =>
                    {

                        if (semi.success)
                        {

                            // The last response removes the progress row before appending, so the
                            // six-month row ends the list.
                            adapter.HideProgressAndAddItem(new MasterObject()
                            {
                                heading = "Last 6 months",
                                articles = semi.articles
                            });
                        }
                        else
                        {
                            Toast.MakeText(View.Context, semi.message, ToastLength.Short).Show();
                        }
                    });

                }
                catch (System.Exception e)
                {
                    // An exception stops the requests not yet made, and rows already added stay.
                    Activity?.RunOnUiThread(() =>
                    {
                        Toast.MakeText(View.Context, "Failed : " + e.Message, ToastLength.Short).Show();
                        Android.Util.Log.Debug("Most Viewed Failure", e.StackTrace);
                    });
                }


                // This runs after all four requests or after an exception, so the spinner and
                // progress row are cleared even when the last response failed.
                Activity?.RunOnUiThread(() =>
                {
                    progress.Visibility = ViewStates.Gone;
                    adapter.SetShowProgress = false;
                });



            });

        }



    }

}
