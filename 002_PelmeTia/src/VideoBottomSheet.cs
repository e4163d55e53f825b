/*
 * A bottom sheet of actions for one video, which the caller passes as JSON under the "video"
 * argument. OnCreateView deserializes the video, fills in the title, description, dates and
 * thumbnail, and wires each action. OnViewCreated opens Realm and looks up a Favorite keyed by the
 * video id to decide whether the bookmark or the unbookmark action is shown. Most actions close
 * the sheet once they are done. Reporting uses a single-choice dialog whose selected index picks a
 * key from a parallel array, and that key is sent with the report.
 */
using System;
using Android.OS;
using Android.App;
using Android.Views;
using Android.Widget;
using Android.Support.V4.App;
using Android.Support.Design.Widget;
using Newtonsoft.Json;
using Android.Support.V7.Widget;
using Android.Graphics;
using Android.Graphics.Drawables;
using Com.Bumptech.Glide.Request;
using Android.Content;
using AmulyaKhare.TextDrawableLib;
using Realms;

namespace PelmeTia
{
    public class VideoBottomSheet : BottomSheetDialogFragment
    {
        private Video video;
        private CardView card;
        private TextView title;
        private TextView description;
        private TextView date;
        private TextView mark_fav, unmark_fav, openinbrowser, share, report,published;
        private Button view_full;
        private ImageView thumbnail;
        private Typeface  tfbold,tfnormal;
        private Drawable drawable;

        private Realm realmDB;
        private AlertDialog.Builder builder;

        /// <summary>
        /// choices and keys are parallel arrays: the label shown at index i is reported as keys[i],
        /// so both must keep the same length and order.
        /// </summary>
        private string[] choices = {"Sexual content", "Violent or repulsive content", "Hateful or abusive content", "Child abuse", "Promotes terrorism", "Spam or misleading" };
        private string[] keys = { "sexual_content", "vnr_content", "hoa_content", "child_abuse", "promote_terror", "spam_mislead" };

        /// <summary>
        /// -1 means nothing is selected. Dialog item taps set it, and Report checks it.
        /// </summary>
        private int report_choice = -1;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.videobottomsheet, container, false);

            // The caller must put the serialized Video under the "video" key; the fields used
            // below come from this object.
            video = JsonConvert.DeserializeObject<Video>(Arguments.GetString("video"));

            card = view.FindViewById<CardView>(Resource.Id.card);
            thumbnail = view.FindViewById<ImageView>(Resource.Id.thumbnail);
            title = view.FindViewById<TextView>(Resource.Id.article_title);
            description = view.FindViewById<TextView>(Resource.Id.article_description);
            date = view.FindViewById<TextView>(Resource.Id.date);
            published = view.FindViewById<TextView>(Resource.Id.published);

            mark_fav = view.FindViewById<TextView>(Resource.Id.mark_fav);
            unmark_fav = view.FindViewById<TextView>(Resource.Id.unmark_fav);
            report = view.FindViewById<TextView>(Resource.Id.report);
            view_full = view.FindViewById<Button>(Resource.Id.view_full_article);
            openinbrowser = view.FindViewById<TextView>(Resource.Id.openinbrowser);
            share = view.FindViewById<TextView>(Resource.Id.share);

            tfbold = Typeface.CreateFromAsset(Application.Context.Assets, "fonts/AlegreyaSansMedium.ttf");
            tfnormal = Typeface.CreateFromAsset(Application.Context.Assets, "fonts/AlegreyaSansLight.ttf");

            // A grey rectangle carrying the app name, used as the thumbnail both while it loads
            // and when loading fails.
            drawable = TextDrawable.InvokeBuilder()
                      .BeginConfig()
                          .FontSize(30)
                          .WithBorder(10)
                          .EndConfig().BuildRect(Activity.Resources.GetString(Resource.String.app_name), new Android.Graphics.Color(Android.Support.V4.Content.ContextCompat.GetColor(Activity, Resource.Color.grey_300)));

            // Thumbnail(0.2f) shows a preview at 20% of full size first, while the full image
            // loads.
            Com.Bumptech.Glide.Glide.With(Activity).Load(video.thumbnail).Apply(new RequestOptions().Placeholder(drawable).Error(drawable)).Thumbnail(0.2f).Into(thumbnail);

            title.SetTypeface(tfbold, TypefaceStyle.Normal);
            description.SetTypeface(tfnormal, TypefaceStyle.Normal);

            title.Text = video.title;
            description.Text = video.description;
            date.Text = video.addedAt.ArticleViewTime();
            published.Text = video.publishedAt.ArticleViewTime();

            // Both the card and the button open the full video view.
            card.Click += View_full_Click;
            view_full.Click += View_full_Click;
            mark_fav.Click += BookmarkArticle;
            unmark_fav.Click += UnBookmarkArticle;
            openinbrowser.Click += Openbrowser_Click;
            share.Click += Share_Click;
            report.Click += Report_Click;

            return view;
        }

        private void Report_Click(Object sender, EventArgs e)
        {
            builder = new AlertDialog.Builder(Activity);
            builder.SetTitle("Report post");

            // Passing -1 means the dialog opens with no item pre-selected.
            builder.SetSingleChoiceItems(choices, -1, (s, ev) => { report_choice = ev.Which; });
            builder.SetPositiveButton("Report", Report);
            builder.SetNegativeButton("Cancel", (s, ev) => { builder.Dispose(); });
            builder.Create().Show();
        }

        private void Report(Object sender, DialogClickEventArgs e)
        {
            // If no item was chosen, pressing Report only closes the dialog and nothing is
            // submitted.
            if (report_choice < 0 || report_choice >= keys.Length)
            {
                return;
            }
            Report report = new Report() { content_id = video._id, content_title = video.title, content_type = "video", report_key = keys[report_choice] };
            Services.FlagReport(report);
            Toast.MakeText(Activity, "Report submitted", ToastLength.Short).Show();
            Dismiss();
            builder.Dispose();
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            // Realm is opened here, after OnCreateView, so the bookmark handlers depend on this
            // having run first.
            realmDB = Realm.GetInstance();
            CheckandSetBookmark(video._id);
        }

        /// <summary>
        /// Looks up the Favorite by its primary key and hides one of the two actions, so exactly
        /// one stays visible.
        /// </summary>
        private void CheckandSetBookmark(string id)
        {
            var data = realmDB.Find<Favorite>(id);

            if (data != null)
            {
                mark_fav.Visibility = ViewStates.Gone;
            }
            else
            {
                unmark_fav.Visibility = ViewStates.Gone;
            }
        }

        private void View_full_Click(object sender, EventArgs e)
        {
            // The video is serialized again to hand it to the full view.
            string videojson = JsonConvert.SerializeObject(video);
            LaunchArticle.OpenVideoView(videojson, Activity);
            Dismiss();
        }

        private void Share_Click(object sender, EventArgs e)
        {
            ShareCompat.IntentBuilder.From(Activity)
                        .SetType("text/plain")
                        .SetChooserTitle("Share Video")
                        .SetSubject(video.title)
                        .SetText(Services.VideoUrl(video))
                        .StartChooser();
            Dismiss();
        }
        private void Openbrowser_Click(object sender, EventArgs e)
        {
            // Opens the video URL in whatever app handles ACTION_VIEW for it.
            var intent = new Intent(Intent.ActionView, Android.Net.Uri.Parse(Services.VideoUrl(video)));
            StartActivity(intent);
            Dismiss();
        }

        private void UnBookmarkArticle(object sender, EventArgs e)
        {
            // Looks the record up again; if it is already gone, nothing happens and the sheet
            // stays open.
            var data = realmDB.Find<Favorite>(video._id);

            if (data != null)
            {
                // Commit is required, because disposing an uncommitted Realm transaction rolls the
                // removal back.
                using (var trans = realmDB.BeginWrite())
                {
                    realmDB.Remove(data);
                    trans.Commit();
                }

                mark_fav.Visibility = ViewStates.Visible;
                unmark_fav.Visibility = ViewStates.Gone;
                Toast.MakeText(Activity, "Unbookmarked", ToastLength.Short).Show();
                Dismiss();
            }
        }

        private void BookmarkArticle(object sender, EventArgs e)
        {
            // Copies the fields needed to list the favorite later; savedAt holds UTC ticks, which
            // are 100-nanosecond units.
            var favitem = new Favorite()
            {
                _id = video._id,
                title = video.title,
                description = video.description,
                thumbnail = video.thumbnail,
                savedAt = System.DateTime.UtcNow.Ticks,
                contentType = "video",
                source = video.source,
                videoId = video.videoId
            };

            // With update set to false, Add throws if a Favorite with the same primary key already
            // exists.
            realmDB.Write(() => realmDB.Add(favitem, false));

            mark_fav.Visibility = ViewStates.Gone;
            unmark_fav.Visibility = ViewStates.Visible;
            Toast.MakeText(Activity, "Bookmarked", ToastLength.Short).Show();
            Dismiss();
        }
    }
}
