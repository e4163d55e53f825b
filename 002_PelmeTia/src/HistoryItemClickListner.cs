/*
 * Handles taps on one row of the reading history list. A tap on the card copies the stored
 * record's id, title, thumbnail and description into an Article, serializes it to JSON and hands
 * it to LaunchArticle.OpenArticleView. A tap on the time label opens a popup menu whose selections
 * come back to OnMenuItemSelected, which either opens the article the same way or asks the owning
 * HistoryListAdapter to remove the row.
 */
using Android.Runtime;
using Android.Support.V7.App;
using Android.Support.V7.View.Menu;
using Android.Views;
using Android.Widget;
using Newtonsoft.Json;
using System;

namespace PelmeTia
{
    public class HistoryItemClickListner : Java.Lang.Object, View.IOnClickListener, View.IOnLongClickListener, MenuBuilder.ICallback
    {
        AppCompatActivity activity;
        HistoryListAdapter.RestItemView holder;
        HistoryDB article;
        HistoryListAdapter adapter;
        int position;
        /// <summary>
        /// The adapter builds new instances on every bind, so each listener holds the record and
        /// view holder of the row it was created for.
        /// </summary>
        public HistoryItemClickListner(AppCompatActivity activity, HistoryListAdapter.RestItemView myholder, HistoryDB article,HistoryListAdapter mAdapter, int position=-1)
        {
            this.activity = activity;
            this.holder = myholder;
            this.article = article;
            this.adapter = mAdapter;
            this.position = position;
        }

        public void OnClick(View v)
        {
            // The adapter attaches listeners to both the card and the time label, so the clicked
            // view's id picks the action.
            if (v.Id == Resource.Id.post_card_view)
            {
                Article a = new Article()
                {
                    _id = article._id,
                    title = article.title,
                    thumbnail = article.thumbnail,
                    description = article.description
                };

                String Json_Data = JsonConvert.SerializeObject(a);
                LaunchArticle.OpenArticleView(Json_Data,activity);
            }
            else if (v.Id == Resource.Id.timeSlapsed)
            {
                MenuBuilder menu = new MenuBuilder(this.activity);
                MenuInflater inflater = new MenuInflater(this.activity);
                inflater.Inflate(Resource.Menu.news_single_options, menu);
                MenuPopupHelper optionsMenu = new MenuPopupHelper(this.activity, menu, v);
                // Makes the menu items draw their icons in the popup.
                optionsMenu.SetForceShowIcon(true);

                // Set Item Click Listener
                menu.SetCallback(this);

                // Registering this instance as the MenuBuilder callback before showing means item
                // taps arrive in OnMenuItemSelected.
                optionsMenu.Show();
            }
        }

        public bool OnMenuItemSelected(MenuBuilder menuBuilder, IMenuItem item)
        {
            int id = item.ItemId;
            if (id == Resource.Id.open_post)
            {
                Article a = new Article()
                {
                    _id = article._id,
                    title = article.title,
                    thumbnail = article.thumbnail,
                    description = article.description
                };

                String Json_Data = JsonConvert.SerializeObject(a);
                LaunchArticle.OpenArticleView(Json_Data, this.activity);
            }
            else if (id == Resource.Id.remove_item)
            {
                // AdapterPosition is read when the item is chosen, so it reflects rows that have
                // moved since binding; it is -1 when the holder has no current position, and
                // RemoveItem then shows a toast instead of animating the removal.
                adapter.RemoveItem(article, holder.AdapterPosition);
            }

            // Returning false leaves the menu item unmarked as handled.
            return false;
        }

        public void OnMenuModeChange(MenuBuilder p0)
        {

        }

        public bool OnLongClick(View v)
        {
            return false;
        }

    }
}
