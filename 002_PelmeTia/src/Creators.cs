/*
 * Lists authors in a RecyclerView inside a pull-to-refresh layout. Once the activity exists, page
 * 1 of the authors is fetched on a thread pool thread, and every view change is posted back
 * through Activity?.RunOnUiThread, which skips the change if the fragment has lost its activity. A
 * pull to refresh shows the spinner and repeats the same page 1 load, which replaces the list and
 * adapter rather than appending to them.
 */
using System;
using Android.Graphics;
using Android.Support.V7.App;
using Android.Support.V7.Preferences;
using Android.Support.V7.Widget;
using Android.Util;
using Android.Views;
using Android.Widget;
using SwipeRefreshLayout = Android.Support.V4.Widget.SwipeRefreshLayout;
using Com.Bumptech.Glide;
using Com.Bumptech.Glide.Request;
using Com.Github.Ybq.SpinKit;
using Fragment = Android.Support.V4.App.Fragment;
using Debug = System.Diagnostics.Debug;
using Firebase.RemoteConfig;
using AmulyaKhare.TextDrawableLib;
using SOLVARIO.ChocoBarLib;

namespace PelmeTia
{
    public class Creators : Fragment
    {
        private SwipeRefreshLayout swipeRefreshLayout;
        private RecyclerView recyclerView;
        CreatorAdapter adapter;
        private SpinKitView progressBar;
        private bool loadingmore = false;
        private bool nomore = false;
        private RelativeLayout mLayout;
        /// <summary>
        /// Starts empty and is replaced as a whole by each successful fetch.
        /// </summary>
        private ListUser mUsers = new ListUser();
        private FirebaseRemoteConfig firebaseRemoteConfig;
        private Api api;

        public override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Android.OS.Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.ContentListSwipe, container, false);
            swipeRefreshLayout = view.FindViewById<SwipeRefreshLayout>(Resource.Id.swipeRefreshLayout);
            recyclerView = view.FindViewById<RecyclerView>(Resource.Id.recyclerView);
            progressBar = view.FindViewById<SpinKitView>(Resource.Id.progress);
            mLayout = view.FindViewById<RelativeLayout>(Resource.Id.layout);
            swipeRefreshLayout.Refresh += SwipeRefreshLayout_Refresh;
            // The API service is taken here, so any load must come after the view is created.
            api = Services.GetApiService();
            return view;
        }

        public override void OnActivityCreated(Android.OS.Bundle savedInstanceState)
        {
            base.OnActivityCreated(savedInstanceState);
            firebaseRemoteConfig = Firebase.RemoteConfig.FirebaseRemoteConfig.Instance;
            // Loading starts only after the activity is created, because the adapter and layout
            // manager need Activity.
            InitRecyclerView();
        }


        void InitRecyclerView()
        {

            System.Threading.ThreadPool.QueueUserWorkItem(async o =>
            {

                try
                {
                    // Always page 1, so a refresh fetches the same first page again.
                    var fetchedUsers = await api.GetAuthors(1);
                    Activity?.RunOnUiThread(() =>
                    {
                        if (fetchedUsers.success)
                        {
                            // The fetched list replaces the old one, and a fresh layout manager
                            // and adapter are set, so a refresh does not keep earlier rows.
                            mUsers = fetchedUsers.users;

                            LinearLayoutManager layoutManager = new LinearLayoutManager(Activity, LinearLayoutManager.Vertical, false);

                            recyclerView.SetLayoutManager(layoutManager);
                            adapter = new CreatorAdapter(mUsers, Activity as AppCompatActivity, true);

                            recyclerView.SetAdapter(adapter);
                        }
                        else
                        {
                            // An unsuccessful reply shows its message in a long ChocoBar on the
                            // activity, and the existing list stays.
                            ChocoBar.InvokeBuilder().SetActivity(Activity).SetText(fetchedUsers.message).SetDuration(DurationLength.Long).Build().Show();
                        }
                    });
                }
                catch (Exception e)
                {
                    Log.Debug("Recent", "Some error");
                    Activity?.RunOnUiThread(() =>
                    {
                        // A thrown error is logged with a fixed text, and its message reaches the
                        // user only through the toast.
                        Toast.MakeText(Activity, e.Message, ToastLength.Long).Show();
                    });
                }
                finally
                {
                    // The spinner is hidden whether the load succeeded, failed or threw.
                    Activity?.RunOnUiThread(() =>
                    {
                        progressBar.Visibility = ViewStates.Gone;
                    });

                }



            });

        }


        private void SwipeRefreshLayout_Refresh(object sender, EventArgs e)
        {
            // The swipe indicator is cleared at once, and the spinner shows progress instead until
            // the load ends.
            swipeRefreshLayout.Refreshing = false;
            progressBar.Visibility = ViewStates.Visible;
            InitRecyclerView();
        }



    }

}
