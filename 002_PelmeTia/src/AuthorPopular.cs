/*
 * Shows one author's popular articles in a vertical list. OnCreateView inflates the layout, hooks
 * pull-to-refresh, reads the author as JSON from the fragment arguments and gets the API service.
 * OnActivityCreated then starts the first load. InitRecyclerView fetches on a thread-pool thread
 * and hands every view change back to the UI thread, building a fresh layout manager and adapter
 * on each successful load. A swipe reruns the same load, showing the SpinKit spinner instead of
 * the refresh indicator.
 */
using System;
using Android.Support.V4.Widget;
using Android.Support.V7.Widget;
using Android.Widget;
using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using Com.Github.Ybq.SpinKit;
using Firebase.RemoteConfig;
using Android.Gms.Tasks;
using Newtonsoft.Json;
using Android.Util;
using Android.Support.V7.App;
using SOLVARIO.ChocoBarLib;
using System.Threading;

namespace PelmeTia
{
    public class AuthorPopular : Fragment
    {
        SwipeRefreshLayout swipeRefreshLayout;
        RecyclerView recyclerView;
        /// <summary>
        /// Starts empty and is replaced, not appended to, by the fetched list on each successful
        /// load.
        /// </summary>
        ListArticle mArticles = new ListArticle();
        ContentListAdapter adapter;
        SpinKitView progressBar;
        RelativeLayout mLayout;
        FirebaseRemoteConfig firebaseRemoteConfig;
        Api api;
        User user;


             

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container,
            Bundle savedInstanceState)
        {
            var output_view = inflater.Inflate(Resource.Layout.author_popular_view, container, false);
            swipeRefreshLayout = output_view.FindViewById<SwipeRefreshLayout>(Resource.Id.content_swipe_refresh);
            recyclerView = output_view.FindViewById<RecyclerView>(Resource.Id.content_recycler_view);
            progressBar = output_view.FindViewById<SpinKitView>(Resource.Id.content_progress_bar);
            mLayout = output_view.FindViewById<RelativeLayout>(Resource.Id.content_clayout);

            swipeRefreshLayout.Refresh += SwipeRefreshLayout_Refresh;

            // The fragment must be created with a "user" argument holding User JSON; user._id
            // later selects whose articles are requested.
            user = JsonConvert.DeserializeObject<User>(Arguments.GetString("user"));

            api = Services.GetApiService();


            return output_view;
        }

        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            base.OnActivityCreated(savedInstanceState);

            firebaseRemoteConfig = FirebaseRemoteConfig.Instance;

            InitRecyclerView();

        }

        private void InitRecyclerView()
        {
            // The request runs on a pool thread. All view access after the await goes through
            // RunOnUiThread, and the null-conditional Activity skips those updates if the fragment
            // is detached by the time the response arrives.
            ThreadPool.QueueUserWorkItem(async (o) =>
            {
                try
                {
                    MasterObject data = await api.GetArticlesByAuthorPopular(user._id);
                    Activity?.RunOnUiThread(() =>
                    {
                        if (data.success)
                        {
                            mArticles = data.articles;

                            LinearLayoutManager linearLayoutManager = new LinearLayoutManager(Activity, LinearLayoutManager.Vertical, false);
                            recyclerView.SetLayoutManager(linearLayoutManager);
                            adapter = new ContentListAdapter(mArticles, Activity as AppCompatActivity, true);
                            recyclerView.SetAdapter(adapter);

                            adapter.SetShowProgress = false;
                        }
                        else
                        {
                            // On an unsuccessful response the server's message is shown in a short
                            // bar, and any list already on screen stays as it was.
                            ChocoBar.InvokeBuilder()
                                .SetActivity(Activity)
                                .SetText(data.message)
                                .SetDuration(DurationLength.Short)
                                .Build().Show();
                        }

                    });
                }
                catch (Exception e)
                {
                    Log.Debug("Recent", "Some error");
                    Activity?.RunOnUiThread(() => { Toast.MakeText(Activity, e.Message, ToastLength.Long).Show(); });
                }
                finally
                {
                    // Runs after success, failure or an exception alike, so the spinner is hidden
                    // once the request ends.
                    Activity?.RunOnUiThread(() =>
                    {
                        progressBar.Visibility = ViewStates.Gone;
                    });
                }
            });

        }

        private void SwipeRefreshLayout_Refresh(object sender, EventArgs e)
        {
            // The swipe indicator is stopped at once and the SpinKit spinner is shown in its
            // place; InitRecyclerView hides it again when the request ends.
            swipeRefreshLayout.Refreshing = false;

            progressBar.Visibility = ViewStates.Visible;

            InitRecyclerView();
        }
    }
}
