/*
 * Binds stored notifications from a Realm query to a RecyclerView in reverse query order, with an
 * optional trailing progress footer. ItemCount and GetItemViewType split positions into
 * notification rows and the footer, OnCreateViewHolder inflates the matching layout, and
 * OnBindViewHolder fills a row, colours it from the record and attaches
 * NotificationItemClickListner instances. RemoveItem animates a row away and deletes its record
 * from the same Realm.
 */
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Support.V4.Content;
using Android.Support.V7.App;
using Android.Support.V7.Widget;
using Android.Text;
using Android.Text.Method;
using Android.Text.Util;
using Android.Views;
using Android.Widget;
using AmulyaKhare.TextDrawableLib;
using Com.Bumptech.Glide;
using Com.Bumptech.Glide.Request;
using Com.Github.Ybq.SpinKit;
using Realms;

namespace PelmeTia
{
    public class NotificationListAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// Kept as the query itself and re-evaluated with Count and ElementAt on every call rather
        /// than copied to a list.
        /// </summary>
        private IQueryable<NotificationDB> mNotifications;
        private AppCompatActivity mcontext;
        private const int VIEW_TYPE_REST = 1;
        private const int VIEW_TYPE_PROGRESS = 2;
        private Typeface tfbold, tfnormal;
        private Drawable drawable;
        private Realm realmDB;
        /// <summary>
        /// True only while RemoveItem runs; a call made while it is set returns without doing
        /// anything.
        /// </summary>
        private bool removing = false;

        public NotificationListAdapter(IQueryable<NotificationDB> mList, AppCompatActivity context)
        {
            mNotifications = mList;
            mcontext = context;
            tfbold = Typeface.CreateFromAsset(Android.App.Application.Context.Assets, "fonts/AlegreyaSansMedium.ttf");
            tfnormal = Typeface.CreateFromAsset(Android.App.Application.Context.Assets, "fonts/AlegreyaSansLight.ttf");
            drawable = TextDrawable.InvokeBuilder()
            .BeginConfig()
                .FontSize(30)
                .WithBorder(10)
            .EndConfig()
            .BuildRect(context.Resources.GetString(Resource.String.app_name), new Color(ContextCompat.GetColor(mcontext, Resource.Color.accent_dark)));
            // Realm instance used only by RemoveItem for deletes.
            realmDB = Realm.GetInstance();
        }


        /// <summary>
        /// When true, ItemCount reserves one extra last position for the progress footer.
        /// </summary>
        public bool SetShowProgress { get; set; }
        
        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            if (viewType == VIEW_TYPE_PROGRESS)
            {

                View v = LayoutInflater.FromContext(parent.Context).Inflate(Resource.Layout.footer_item, parent, false);
                SpinKitView progress = v.FindViewById<SpinKitView>(Resource.Id.spin_kit);
                FooterView vh = new FooterView(v) { progress = progress };
                return vh;

            }
            else
            {
                View v = LayoutInflater.FromContext(parent.Context).Inflate(Resource.Layout.row_notification, parent, false);
                // main_source_indicator is a plain View that OnBindViewHolder tints with the
                // notification colour.
                View color = v.FindViewById<View>(Resource.Id.main_source_indicator);
                TextView title = v.FindViewById<TextView>(Resource.Id.titleNLayout);
                TextView descLayout = v.FindViewById<TextView>(Resource.Id.descLayout);
                TextView TvLayout = v.FindViewById<TextView>(Resource.Id.TvLayout);
                TextView timeSlapsed = v.FindViewById<TextView>(Resource.Id.timeSlapsed);
                CardView cardView = v.FindViewById<CardView>(Resource.Id.post_card_view);
                RestItemView restItemView = new RestItemView(v) { post_card = cardView, title = title, desc = descLayout, details = TvLayout, mColor = color, more = timeSlapsed };
                return restItemView;
            }


        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {

            if (holder.ItemViewType == VIEW_TYPE_PROGRESS)
            {
                FooterView progressView = holder as FooterView;

            }
            else if (holder.ItemViewType == VIEW_TYPE_REST)
            {
                // Reverses the query order: with 3 notifications, position 0 binds element 2 and
                // position 2 binds element 0.
                int reverseposition = mNotifications.Count() - position - 1;
                NotificationDB notification = mNotifications.ElementAt(reverseposition);
                RestItemView myholder = holder as RestItemView;
                myholder.title.Text = notification.title;
                myholder.desc.Text = notification.body;
                // receivedAt is taken as DateTime ticks before formatting.
                myholder.details.Text =new System.DateTime(notification.receivedAt).ArticleViewTime();
                // Color.ParseColor throws for a string it cannot parse, so the stored colour must
                // be in a form such as #RRGGBB; the same value colours the indicator and the
                // title.
                myholder.mColor.SetBackgroundColor(Color.ParseColor(notification.color));
                myholder.title.SetTextColor(Color.ParseColor(notification.color));
                // The card gets a click listener and the time label gets one that removes the row;
                // no long-click listener is set on this row.
                myholder.post_card.SetOnClickListener(new NotificationItemClickListner(mcontext,myholder,notification,this));
                myholder.title.SetTypeface(tfbold, TypefaceStyle.Normal);
                myholder.desc.SetTypeface(tfnormal, TypefaceStyle.Normal);
                myholder.details.SetTypeface(tfnormal, TypefaceStyle.Normal);
                myholder.more.SetOnClickListener(new NotificationItemClickListner(mcontext, myholder, notification, this, position));
            }
        }

        public void RemoveItem(NotificationDB item, int index)
        {
            string id = item._id;

            if (!removing)
            {
                removing = true;
                // index is the holder's AdapterPosition, which is -1 when it has none; then only a
                // toast is shown, and the record is still deleted below.
                if (index >= 0)
                {
                    NotifyItemRemoved(index);
                    Toast.MakeText(mcontext, "Removed", ToastLength.Short).Show();
                }
                else
                {
                    Toast.MakeText(mcontext, "Index not exist", ToastLength.Short).Show();
                }
                if (item != null)
                {
                    // Realm allows Remove only inside a write transaction; leaving the using block
                    // without Commit would roll it back.
                    using (var trans = realmDB.BeginWrite())
                    {
                        realmDB.Remove(item);
                        trans.Commit();
                    }
                }

                removing = false;
            }
        }

        public override int GetItemViewType(int position)
        {
            // Positions from Count onward are the footer: with 2 notifications and SetShowProgress
            // true, ItemCount is 3 and position 2 is the footer.
            if (position >= mNotifications.Count())
                return VIEW_TYPE_PROGRESS;
            else
                return VIEW_TYPE_REST;
        }

        public override int ItemCount
        {
            get
            {
                if (!SetShowProgress)
                {
                    return mNotifications.Count();
                }
                else
                {
                    return mNotifications.Count() + 1;
                }
            }

        }
        public void addItems(List<HistoryDB> additionalItems)
        {

          
            
        }
        /// <summary>
        /// Holder for the footer layout; it keeps the spinner view, and binding does not change it.
        /// </summary>
        public class FooterView : RecyclerView.ViewHolder
        {
            public View mFooterView { get; set; }

            public SpinKitView progress { get; set; }

            public FooterView(View view) : base(view)
            {
                mFooterView = view;

            }
        }


        /// <summary>
        /// Holds the row's views, looked up once in OnCreateViewHolder so binding skips
        /// FindViewById.
        /// </summary>
        public class RestItemView : RecyclerView.ViewHolder
        {
            public View mColor { get; set; }
            public TextView title { get; set; }
            public TextView desc { get; set; }
            public TextView details { get; set; }
            public TextView more { get; set; }
            public CardView post_card { get; set; }
            public View mItemView { get; set; }
            public RestItemView(View view) : base(view)
            {
                mItemView = view;
            }
        }
    }
}
