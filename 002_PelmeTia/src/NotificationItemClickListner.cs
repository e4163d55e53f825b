/*
 * Handles taps on a notification row. Tapping the card runs the notification's stored action
 * through ActionPerformer.PerformAction. Tapping the time label removes the row at once through
 * NotificationListAdapter.RemoveItem, using the holder's current AdapterPosition.
 */
using Android.Runtime;
using Android.Support.V7.App;
using Android.Support.V7.View.Menu;
using Android.Views;
using Android.Widget;
using System;

namespace PelmeTia
{
    public class NotificationItemClickListner : Java.Lang.Object, View.IOnClickListener, View.IOnLongClickListener, MenuBuilder.ICallback
    {
        AppCompatActivity activity;
        NotificationListAdapter.RestItemView holder;
        NotificationDB notification;
        NotificationListAdapter adapter;
        int position;
        public NotificationItemClickListner(AppCompatActivity activity, NotificationListAdapter.RestItemView myholder, NotificationDB notification,NotificationListAdapter mAdapter, int position=-1)
        {
            this.activity = activity;
            this.holder = myholder;
            this.notification = notification;
            this.adapter = mAdapter;
            this.position = position;
        }

        public void OnClick(View v)
        {
            if (v.Id == Resource.Id.post_card_view)
            {
                // action and action_id are passed straight from the stored record.
                ActionPerformer.PerformAction(activity, notification.action, notification.action_id, false);
            }
            else if (v.Id == Resource.Id.timeSlapsed)
            {
                // AdapterPosition is -1 when the holder is unbound; RemoveItem then only shows a
                // toast and still deletes the record.
                adapter.RemoveItem(notification, holder.AdapterPosition);
            }
        }

        /// <summary>
        /// The menu callback and long click both return false, so nothing is marked handled here.
        /// </summary>
        public bool OnMenuItemSelected(MenuBuilder menuBuilder, IMenuItem item)
        {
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
