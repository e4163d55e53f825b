/*
 * Loads the publisher's other apps from the API on a pool thread and shows them in a list once the
 * response reaches the UI thread. A failed response shows its message as a toast, and an exception
 * shows its text the same way; in both cases the list stays empty. OurAppsAdapter binds each app's
 * name, description and icon. Tapping the row or its download button opens the store page for that
 * package.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.OS;
using Android.Support.V7.App;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using Com.Bumptech.Glide;

namespace PelmeTia
{
    /// <summary>
    /// The other apps of the publisher, from Api.GetOtherApps; a tap opens the store page.
    /// </summary>
    [Android.App.Activity(Label = "More apps")]
    public class OurApps : AppCompatActivity
    {
        RecyclerView recyclerView;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.recyclerview_toolbar);

            recyclerView = FindViewById<RecyclerView>(Resource.Id.recycler_toolbar_recyclerview);
            recyclerView.SetLayoutManager(new LinearLayoutManager(this));

            LoadApps();
        }

        void LoadApps()
        {
            // The request runs off the UI thread. Setting the adapter and showing toasts go back
            // to the UI thread through RunOnUiThread.
            System.Threading.ThreadPool.QueueUserWorkItem(async o =>
            {
                try
                {
                    var data = await Services.GetApiService().GetOtherApps();
                    RunOnUiThread(() =>
                    {
                        if (data.success)
                        {
                            // The adapter is set only when data arrives, so the list is empty
                            // until then.
                            recyclerView.SetAdapter(new OurAppsAdapter(data.apps, this));
                        }
                        else
                        {
                            Toast.MakeText(this, data.message, ToastLength.Long).Show();
                        }
                    });
                }
                catch (Exception e)
                {
                    RunOnUiThread(() =>
                    {
                        Toast.MakeText(this, e.Message, ToastLength.Long).Show();
                    });
                }
            });
        }
    }

    public class OurAppsAdapter : RecyclerView.Adapter, View.IOnClickListener
    {
        private List<OtherApp> apps;
        private Context context;

        public OurAppsAdapter(List<OtherApp> list, Context context)
        {
            apps = list;
            this.context = context;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.row_app, parent, false);

            return new AppView(itemView)
            {
                mIcon = itemView.FindViewById<ImageView>(Resource.Id.app_icon),
                mName = itemView.FindViewById<TextView>(Resource.Id.app_name),
                mAbout = itemView.FindViewById<TextView>(Resource.Id.app_about),
                mDownload = itemView.FindViewById<Button>(Resource.Id.app_download)
            };
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            AppView vholder = holder as AppView;
            vholder.mName.Text = apps[position].name;
            vholder.mAbout.Text = apps[position].description;
            Glide.With(context).Load(apps[position].icon).Into(vholder.mIcon);

            // The row and its button share one handler and both carry the position as their tag,
            // so either one opens the same app's page.
            vholder.ItemView.Tag = position;
            vholder.ItemView.SetOnClickListener(this);
            vholder.mDownload.Tag = position;
            vholder.mDownload.SetOnClickListener(this);
        }

        public override int ItemCount
        {
            get { return apps.Count; }
        }

        public void OnClick(View v)
        {
            string packagename = apps[(int)v.Tag].packagename;
            // The market: scheme asks the store app to open the details page for this package.
            context.StartActivity(new Intent(Intent.ActionView, Android.Net.Uri.Parse("market://details?id=" + packagename)));
        }

        public class AppView : RecyclerView.ViewHolder
        {
            public ImageView mIcon { get; set; }
            public TextView mName { get; set; }
            public TextView mAbout { get; set; }
            public Button mDownload { get; set; }

            public AppView(View view) : base(view)
            {
            }
        }
    }
}
