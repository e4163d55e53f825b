/*
 * Binds a list of users into RecyclerView cards that show name, about text, username, role and
 * email in two Alegreya faces. Each card also gets a round profile image from Glide, with the
 * company initial as placeholder. A tapped card is matched to its user through the position stored
 * in the card's Tag. It opens that user's profile only while the remote config boolean
 * creator_click is true. An end-item view type, shared with MostViewedAdapter's LastView holder,
 * is given whenever a position is at or past the user count.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Support.V4.Content;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using AmulyaKhare.TextDrawableLib;
using Com.Bumptech.Glide;
using Firebase.RemoteConfig;
using Newtonsoft.Json;

namespace PelmeTia
{
    public class CreatorAdapter : RecyclerView.Adapter, View.IOnClickListener
    {
        const int VIEW_TYPE_REST = 1;
        /// <summary>
        /// The two view types: 1 for a creator card, 0 for the end item.
        /// </summary>
        const int VIEW_TYPE_LAST = 0;

        private Context context;
        private ListUser users;
        /// <summary>
        /// Kept from construction and read again on every card tap, so a changed flag value is seen
        /// at click time.
        /// </summary>
        private FirebaseRemoteConfig firebaseRemoteConfig;

        private Typeface tfbold;
        private Typeface tfnormal;
        /// <summary>
        /// Placeholder and error image shared by all cards: the company initial on a grey rectangle
        /// with font size 30.
        /// </summary>
        Android.Graphics.Drawables.Drawable drawable;

        bool cardvisible;

        public CreatorAdapter(ListUser list, Context context, bool cardvisiblity = true)
        {

            this.context = context;
            users = list;
            cardvisible = cardvisiblity;

            tfbold = Typeface.CreateFromAsset(Android.App.Application.Context.Assets, "fonts/AlegreyaSansMedium.ttf");
            tfnormal = Typeface.CreateFromAsset(Android.App.Application.Context.Assets, "fonts/AlegreyaSansLight.ttf");
            // The medium face is used for the name and contact text, the light face for the other
            // lines.
            drawable = TextDrawable.InvokeBuilder().BeginConfig().FontSize(30).WithBorder(10).EndConfig().BuildRect(context.Resources.GetString(Resource.String.company_initial), new Android.Graphics.Color(ContextCompat.GetColor(context, Resource.Color.materialgrey_300)));

            firebaseRemoteConfig = FirebaseRemoteConfig.Instance;


        }
        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // The end item only needs its relative layout, and it skips all user binding.
            if (viewType == VIEW_TYPE_LAST)
            {
                View itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.item_end, parent, false);

                RelativeLayout layout = itemView.FindViewById<RelativeLayout>(Resource.Id.relativelayout);

                MostViewedAdapter.LastView vh = new MostViewedAdapter.LastView(itemView) { mlayout = layout };

                return vh;
            }
            else
            {
                // The ids looked up below belong to the item_creator_card layout; each is paired
                // with the holder property named next to it.
                View itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.item_creator_card, parent, false);


                DE.Hdodenhof.CircleImageView.CircleImageView image = itemView.FindViewById<DE.Hdodenhof.CircleImageView.CircleImageView>(Resource.Id.afterpostimagee);
                TextView name = itemView.FindViewById<TextView>(Resource.Id.article_title);
                TextView about = itemView.FindViewById<TextView>(Resource.Id.theauthor);
                TextView username = itemView.FindViewById<TextView>(Resource.Id.thedatee);
                TextView role = itemView.FindViewById<TextView>(Resource.Id.thename);
                TextView contact = itemView.FindViewById<TextView>(Resource.Id.article_desc_content);
                TextView email = itemView.FindViewById<TextView>(Resource.Id.article_thumbnail);
                TextView detail = itemView.FindViewById<TextView>(Resource.Id.article_desc);
                Android.Support.V7.Widget.CardView cardView = itemView.FindViewById<Android.Support.V7.Widget.CardView>(Resource.Id.post_card);

                // The holder keeps every looked-up view, so binding does not search the view tree
                // again.
                CreatorView vh = new CreatorView(itemView) { mImageView = image, mName = name, mAbout = about, mUsername=username, mRole=role, mContact=contact, mEmail=email, mDetail=detail, mCard = cardView };

                return vh;
            }
        }
        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            // Only creator cards are bound; the end item keeps its layout as inflated.
            if (holder.ItemViewType != VIEW_TYPE_LAST)
            {
                CreatorView vholder = holder as CreatorView;
                vholder.mName.Text = users[position].fullname;
                vholder.mName.SetTypeface(tfbold, TypefaceStyle.Normal);
                vholder.mAbout.Text = users[position].about;
                vholder.mAbout.SetTypeface(tfnormal, TypefaceStyle.Normal);
                vholder.mUsername.Text = users[position].username;
                vholder.mUsername.SetTypeface(tfnormal, TypefaceStyle.Normal);
                vholder.mRole.Text = users[position].role;
                vholder.mRole.SetTypeface(tfnormal, TypefaceStyle.Normal);
                // mContact and mDetail only get typefaces here; no user text is bound into them.
                vholder.mContact.SetTypeface(tfbold, TypefaceStyle.Normal);
                vholder.mEmail.Text = users[position].email;
                vholder.mEmail.SetTypeface(tfnormal, TypefaceStyle.Normal);
                vholder.mDetail.SetTypeface(tfnormal, TypefaceStyle.Normal);
                // The card's Tag carries the position that OnClick uses to find the user; the
                // adapter itself is the listener.
                vholder.mCard.Tag = position;
                vholder.mCard.SetOnClickListener(this);


                // CircleCrop makes the profile image round; the shared initial drawable is shown
                // while loading and on failure.
                Glide.With(context).Load(users[position].profileImage).Apply(new Com.Bumptech.Glide.Request.RequestOptions().CircleCrop().Placeholder(drawable).Error(drawable)).Into(vholder.mImageView);
            }

        }
        public override int ItemCount
        {
            // The count is exactly the number of users, with no extra row added for the end item.
            get { return users.Count; }
        }

        public override int GetItemViewType(int position)
        {
            // Positions at or past the user count get the end-item type; all others get a creator
            // card.
            if (position >= users.Count)
            {
                return VIEW_TYPE_LAST;
            }
            return VIEW_TYPE_REST;
        }

        public void OnClick(View v)
        {
            // Both conditions must hold: the tapped view is the card, and the remote config flag
            // allows opening profiles.
            if (v.Id == Resource.Id.post_card && firebaseRemoteConfig.GetBoolean("creator_click"))
            {
                // The Tag is the position set at bind time; the user at that index is turned into
                // JSON for the profile screen.
                string userJson = JsonConvert.SerializeObject(users[(int)v.Tag]);
                LaunchArticle.OpenAuthorProfile(userJson,context);
            }
        }

        /// <summary>
        /// Holder for one creator card; OnCreateViewHolder fills every view property when it
        /// creates the holder.
        /// </summary>
        public class CreatorView : RecyclerView.ViewHolder
        {
            public View mMainView { get; set; }
            public DE.Hdodenhof.CircleImageView.CircleImageView mImageView { get; set; }
            public TextView mName { get; set; }
            public TextView mAbout { get; set; }
            public TextView mUsername { get; set; }
            public TextView mRole { get; set; }
            public TextView mContact { get; set; }
            public TextView mEmail { get; set; }
            public TextView mDetail { get; set; }
            public Android.Support.V7.Widget.CardView mCard { get; set; }
            public CreatorView(View view) : base(view)
            {
                mMainView = view;

            }


        }
    }
}
