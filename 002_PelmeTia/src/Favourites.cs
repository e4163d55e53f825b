/*
 * Activity listing every Favorite record in Realm through FavouriteListAdapter; the adapter is
 * built once over the query, and OnResume redraws all rows.
 */
using Android.OS;
using Android.Support.V7.App;
using Android.Support.V7.Widget;
using Realms;

namespace PelmeTia
{
    /// <summary>
    /// Bookmarked articles and videos, newest first.
    /// </summary>
    [Android.App.Activity(Label = "Favourites")]
    public class Favourites : AppCompatActivity
    {
        FavouriteListAdapter adapter;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.online_favourite);

            RecyclerView recyclerView = FindViewById<RecyclerView>(Resource.Id.online_recyclerview_favourite);
            recyclerView.SetLayoutManager(new LinearLayoutManager(this));
            // The adapter keeps the query rather than a snapshot, so redrawing the rows in
            // OnResume is enough to show records added or removed on other screens.
            adapter = new FavouriteListAdapter(Realm.GetInstance().All<Favorite>(), this);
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
