/*
 * Builds the explore screen from a list of sections whose key comes from remote config. On a
 * thread pool thread the list is fetched, then each section's content is fetched in turn,
 * overridden by the section's own non-empty fields and posted to the UI thread, so sections appear
 * in list order as they arrive. The full-screen spinner is hidden once the first section is shown,
 * while the adapter's own progress row stays on until the last fetch ends. A refresh starts the
 * same load with a new adapter.
 */
using System;
using Firebase.Analytics;
using Android.Support.V7.Widget;
using Android.Views;
using System.Collections.Generic;
using Notification = Android.App.Notification;
using Android.Widget;
using Android.Content;
using Android.App;
using Android.Support.V4.App;
using Firebase.RemoteConfig;
using Android.OS;
using SwipeRefreshLayout = Android.Support.V4.Widget.SwipeRefreshLayout;
using Firebase.Iid;
using Android.Graphics;
using Android.Support.V4.Graphics.Drawable;
using Android.Support.V4.Content;
using Android.Support.V7.App;
using Android.Gms.Extensions;
using Com.Github.Ybq.SpinKit;
using AmulyaKhare.TextDrawableLib;
using Android.Util;
using Com.Bumptech.Glide;
using Com.Bumptech.Glide.Request.Transition;
using Fragment = Android.Support.V4.App.Fragment;
using RequestOptions = Com.Bumptech.Glide.Request.RequestOptions;
using Android.Text;
using Debug = System.Diagnostics.Debug;
using View = Android.Views.View;
using Android.Support.V7.Preferences;

namespace PelmeTia
{
    public class Explore : Fragment
    {
        private SwipeRefreshLayout swipeRefreshLayout;
        private SpinKitView progress;
        private RecyclerView recyclerView;
        private NestedAdapter adapter;
        private List<MasterObject> list;

        private FirebaseRemoteConfig firebaseRemoteConfig;
        private Api api;

        /// <summary>
        /// Overwritten by each successful load; the UI callbacks read it to find the first
        /// section's id.
        /// </summary>
        private HetroList hetroList;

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


        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            // Must be set before InitData, whose background work reads the list key from it.
            firebaseRemoteConfig = FirebaseRemoteConfig.Instance;
          
            InitData();
        }



        private void SwipeRefreshLayout_Refresh(object sender, EventArgs e)
        {
            progress.Visibility = ViewStates.Visible;
            // InitData returns as soon as the work is queued, so the swipe indicator is cleared
            // right away and the spinner shows the load.
            InitData();
            swipeRefreshLayout.Refreshing = false;
        }



        private void InitData()
        {

            // A new layout manager is set on each load together with the new adapter.
            LinearLayoutManager layoutManager = new LinearLayoutManager(recyclerView.Context);
            recyclerView.SetLayoutManager(layoutManager);


            // each load fills its own list through its own adapter, so a refresh leaves out what an earlier load still brings
            list = new List<MasterObject>();
            var adapter = this.adapter = new NestedAdapter(list, Activity as AppCompatActivity, true);
            recyclerView.SetAdapter(adapter);
            // The progress row stays hidden until the first section is in place.
            adapter.SetShowProgress = false;
            list.Clear();

            System.Threading.ThreadPool.QueueUserWorkItem(async o =>
            {
                try
                {
                    // The remote config string "explore_hetrolist" names which list the API
                    // returns.
                    var apiresult = await api.GetHetroList(firebaseRemoteConfig.GetString("explore_hetrolist"));

                    if (apiresult.success)
                    {
                        hetroList = apiresult.list;

                        foreach (ListItem item in hetroList.items)
                        {
                            // Sections are awaited one at a time, so each fetch starts after the
                            // previous one ends, and section order is kept.
                            var task = await TaskFetcher.GetTask(item.task_type, item.task_key);

                            if (task.success)
                            {
                                // Each non-empty field on the list item overrides what the fetched
                                // task brought; an empty or null one keeps the task's own value.
                                if (!string.IsNullOrEmpty(item.heading))
                                {
                                    task.heading = item.heading;
                                }
                                if (!string.IsNullOrEmpty(item.subheading))
                                {
                                    task.subheading = item.subheading;
                                }
                                if (!string.IsNullOrEmpty(item.action))
                                {
                                    task.action = item.action;
                                }
                                if (!string.IsNullOrEmpty(item.action_id))
                                {
                                    task.action_id = item.action_id;
                                }
                                if (!string.IsNullOrEmpty(item.viewtype))
                                {
                                    task.viewtype = item.viewtype;
                                }
                                // Each iteration's item is its own variable in a C# foreach, so
                                // every callback compares the section it belongs to.
                                Activity?.RunOnUiThread(() =>
                                {
                                    adapter.AddItem(task);
                                    // Matches only when the first section's fetch succeeded; if it
                                    // failed, the spinner stays until the final hide below and the
                                    // progress row never shows.
                                    if (item._id == hetroList.items[0]._id)
                                    {
                                        progress.Visibility = ViewStates.Gone;
                                        adapter.SetShowProgress = true;
                                    }
                                });
                            }
                        }
                        // Queued after every add, so the progress row is turned off once the last
                        // section is in.
                        Activity?.RunOnUiThread(() =>
                        {
                            adapter.SetShowProgress = false;
                        });
                    }
                }
                catch (System.Exception e)
                {
                    Activity?.RunOnUiThread(() =>
                    {
                        // A thrown error is shown through the fragment's own view context, and its
                        // stack trace is logged.
                        Toast.MakeText(View.Context, "Failed : " + e.Message, ToastLength.Short).Show();
                        Log.Debug("Explore Failure", e.StackTrace);
                    });
                }


                // Runs after the try and catch on success, on failure and on an unsuccessful
                // reply, so the spinner is never left showing.
                Activity?.RunOnUiThread(() =>
                {
                    progress.Visibility = ViewStates.Gone;
                });



            });

        }


    }

}
