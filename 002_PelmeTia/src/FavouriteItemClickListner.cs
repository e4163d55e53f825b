/*
 * Handles taps on one favourite row. A card tap and the menu's open item both rebuild a Video or
 * an Article from the favourite, depending on whether its contentType is "video", and open it as
 * JSON. A tap on the timeSlapsed view pops up a menu chosen by the same test, with this object as
 * the menu callback, so the selection comes back through OnMenuItemSelected. The remove item asks
 * the adapter to drop the favourite at the holder's current position.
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
    public class FavouriteItemClickListner : Java.Lang.Object, View.IOnClickListener, View.IOnLongClickListener, MenuBuilder.ICallback
    {
        AppCompatActivity activity;
        FavouriteListAdapter.RestItemView holder;
        Favorite article;
        FavouriteListAdapter adapter;
        int position;
        public FavouriteItemClickListner(AppCompatActivity activity, FavouriteListAdapter.RestItemView myholder, Favorite article, FavouriteListAdapter mAdapter,int position = -1)
        {
            this.activity = activity;
            this.holder = myholder;
            this.article = article;
            this.adapter = mAdapter;
            this.position = position;
        }

        public void OnClick(View v)
        {
            // Other view ids reach this method only if they are wired to it, and they fall through
            // the chain and do nothing.
            if (v.Id == Resource.Id.post_card_view)
            {
                // Any contentType other than "video", null included, is opened as an article.
                if (article.contentType == "video")
                {
                    // The video is rebuilt with its id, videoId, source and display fields.
                    Video Vid = new Video()
                    {
                        _id = article._id,
                        videoId = article.videoId,
                        title = article.title,
                        thumbnail = article.thumbnail,
                        description = article.description,
                        source = article.source
                    };
                    String Json_Data = JsonConvert.SerializeObject(Vid);
                    LaunchArticle.OpenVideoView(Json_Data, activity);
                }
                else
                {
                    // Only the id and the display fields are copied; ArticleView loads the rest by
                    // id.
                    Article a = new Article()
                    {
                        _id = article._id,
                        title = article.title,
                        thumbnail = article.thumbnail,
                        description = article.description
                    };

                    String Json_Data = JsonConvert.SerializeObject(a);
                    LaunchArticle.OpenArticleView(Json_Data, activity);
                }
            }
            else if (v.Id == Resource.Id.timeSlapsed)
            {
                MenuBuilder menu = new MenuBuilder(this.activity);
                MenuInflater inflater = new MenuInflater(this.activity);
                // The same contentType test chooses the menu, so videos and articles get different
                // option sets.
                if (article.contentType == "video")
                {
                    inflater.Inflate(Resource.Menu.bookmark_single_options_video, menu);
                }else
                {
                    inflater.Inflate(Resource.Menu.news_single_options, menu);
                }
                
                MenuPopupHelper optionsMenu = new MenuPopupHelper(this.activity, menu, v);
                // Popup menus do not show item icons unless forced to.
                optionsMenu.SetForceShowIcon(true);

                // Set Item Click Listener
                menu.SetCallback(this);

                // Shown anchored to the tapped view v.
                optionsMenu.Show();
            }
        }

        public bool OnMenuItemSelected(MenuBuilder menuBuilder, IMenuItem item)
        {
            int id = item.ItemId;
            if (id == Resource.Id.open_post)
            {
                // Repeats the card-tap branch, so the open item and a card tap lead to the same
                // screen.
                if (article.contentType == "video")
                {
                    Video Vid = new Video()
                    {
                        _id = article._id,
                        videoId = article.videoId,
                        title = article.title,
                        thumbnail = article.thumbnail,
                        description = article.description,
                        source = article.source
                    };
                    String Json_Data = JsonConvert.SerializeObject(Vid);
                    LaunchArticle.OpenVideoView(Json_Data, activity);
                }
                else
                {
                    Article a = new Article()
                    {
                        _id = article._id,
                        title = article.title,
                        thumbnail = article.thumbnail,
                        description = article.description
                    };

                    String Json_Data = JsonConvert.SerializeObject(a);
                    LaunchArticle.OpenArticleView(Json_Data, activity);
                }
            }
            else if (id == Resource.Id.remove_item)
            {
                // AdapterPosition is read when the item is chosen, so it reflects rows added or
                // removed since the holder was bound.
                adapter.RemoveItem(article, holder.AdapterPosition);
            }

            // Returns false for every item, reporting the selection as not consumed.
            return false;
        }

        public void OnMenuModeChange(MenuBuilder p0)
        {

        }

        public bool OnLongClick(View v)
        {
            // Returning false leaves long presses unconsumed, so no long-press action runs here.
            return false;
        }

    }
}
