/*
 * Activity listing every HistoryDB record in Realm through HistoryListAdapter; the adapter is
 * built once over the query, and OnResume redraws all rows.
 */
using Android.OS;
using Android.Support.V7.App;
using Android.Support.V7.Widget;
using Realms;

namespace PelmeTia
{
    /// <summary>
    /// Articles read in ArticleView, newest first.
    /// </summary>
    [Android.App.Activity(Label = "History")]
    public class History : AppCompatActivity
    {
        HistoryListAdapter adapter;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.history_layout);

            RecyclerView recyclerView = FindViewById<RecyclerView>(Resource.Id.history_recyclerview);
            recyclerView.SetLayoutManager(new LinearLayoutManager(this));
            // The adapter gets the Realm query rather than a copied list, so redrawing the rows in
            // OnResume reflects records written while other screens were open.
            adapter = new HistoryListAdapter(Realm.GetInstance().All<HistoryDB>(), this);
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
