/*
 * Lists the NotificationDB records of the default Realm in a RecyclerView and rebinds every row
 * each time the screen returns to the foreground.
 */
using Android.OS;
using Android.Support.V7.App;
using Android.Support.V7.Widget;
using Realms;

namespace PelmeTia
{
    /// <summary>
    /// Stored notifications, newest first.
    /// </summary>
    [Android.App.Activity(Label = "Notifications")]
    public class Notifications : AppCompatActivity
    {
        NotificationListAdapter adapter;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.notifications_layout);

            RecyclerView recyclerView = FindViewById<RecyclerView>(Resource.Id.notifications_recyclerview);
            recyclerView.SetLayoutManager(new LinearLayoutManager(this));
            // Realm.GetInstance() opens the default configuration, and All gives every stored
            // NotificationDB to the adapter.
            adapter = new NotificationListAdapter(Realm.GetInstance().All<NotificationDB>(), this);
            recyclerView.SetAdapter(adapter);
        }

        protected override void OnResume()
        {
            base.OnResume();
            // Rows may have changed on the screens opened from here.
            adapter.NotifyDataSetChanged();
        }
    }
}
