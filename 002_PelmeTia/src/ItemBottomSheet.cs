/*
 * Bottom sheet for one Article, passed as JSON under the "article" argument, offering to open,
 * share, open in a browser, bookmark, unbookmark or report it. OnCreateView deserializes the
 * article, fills the views and wires each handler; OnViewCreated then opens Realm and hides
 * whichever bookmark entry does not apply. Bookmarking writes a Favorite copy of the article to
 * Realm, and unbookmarking deletes it by id. Reporting shows a single-choice dialog whose picked
 * index, kept in report_choice, selects the key passed to Services.FlagReport. Every action that
 * completes dismisses the sheet.
 */
using System;
using Android.Content;
using Android.Support.V7.Widget;
using Android.Views;
using Newtonsoft.Json;
using Android.Widget;
using Android.Net;
using RealmObject = Realms.RealmObject;
using Android.Support.V4.App;
using AmulyaKhare.TextDrawableLib;
using Android.Graphics;
using Android.Support.V4.Content;
using Com.Bumptech.Glide;
using Android.Support.Design.Widget;
using Android.OS;
using Android.Graphics.Drawables;
using Android.Views.InputMethods;
using Android.App;
using Context = Android.Content.Context;
using Object = Java.Lang.Object;
using Debug = System.Diagnostics.Debug;
using Android.Support.V7.Preferences;
using Firebase.Analytics;

namespace PelmeTia
{
    public class ItemBottomSheet : BottomSheetDialogFragment
    {
        private Article article;
        private CardView card;
        private TextView title, description, date, views, mark_fav, unmark_fav, openinbrowser, share, report;
        private Button view_full;
        private ImageView thumbnail;
        private Typeface tfbold, tfnormal;
        private Drawable drawable;
        private Realms.Realm realmDB;
        private AlertDialog.Builder builder;
        /// <summary>
        /// Shown in the report dialog; entry i here is reported as keys[i], so both arrays must
        /// keep the same six entries in the same order.
        /// </summary>
        private String[] choices = { "Sexual content", "Violent or repulsive content", "Hateful or abusive content", "Child abuse", "Promotes terrorism", "Spam or misleading" };
        private String[] keys = { "sexual_content", "vnr_content", "hoa_content", "child_abuse", "promote_terror", "spam_mislead" };
        /// <summary>
        /// -1 means no reason picked; the dialog's item clicks set it to the chosen index.
        /// </summary>
        int report_choice = -1;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.BottomSheetArticle, container, false);
            // The sheet needs a JSON string under "article" in its arguments, as
            // LaunchArticle.ShowArticleBottomSheet puts there.
            article = JsonConvert.DeserializeObject<Article>(Arguments.GetString("article"));

            card = view.FindViewById<CardView>(Resource.Id.card);
            thumbnail = view.FindViewById<ImageView>(Resource.Id.thumbnail);
            title = view.FindViewById<TextView>(Resource.Id.title);
            description = view.FindViewById<TextView>(Resource.Id.description);
            date = view.FindViewById<TextView>(Resource.Id.date);
            views = view.FindViewById<TextView>(Resource.Id.views);
            mark_fav = view.FindViewById<TextView>(Resource.Id.mark_fav);
            unmark_fav = view.FindViewById<TextView>(Resource.Id.unmark_fav);
            report = view.FindViewById<TextView>(Resource.Id.report);
            view_full = view.FindViewById<Button>(Resource.Id.view_full);
            openinbrowser = view.FindViewById<TextView>(Resource.Id.openinbrowser);
            share = view.FindViewById<TextView>(Resource.Id.share);


            tfbold = Typeface.CreateFromAsset(Android.App.Application.Context.Assets, "fonts/AlegreyaSansMedium.ttf");
            tfnormal = Typeface.CreateFromAsset(Android.App.Application.Context.Assets, "fonts/AlegreyaSansLight.ttf");

            // Placeholder and error image for the thumbnail: the app name on the primary colour.
            drawable = TextDrawable.InvokeBuilder().BeginConfig().FontSize(30).WithBorder(10).EndConfig().BuildRect(Activity.Resources.GetString(Resource.String.app_name), new Android.Graphics.Color(ContextCompat.GetColor(Activity, Resource.Color.collegeColorPrimary)));

            Glide.With(Activity)
                 .Load(article.thumbnail)
                 .Apply(new Com.Bumptech.Glide.Request.RequestOptions().Placeholder(drawable).Error(drawable))
                 .Thumbnail(0.2f)
                 .Into(thumbnail);

            title.SetTypeface(tfbold, TypefaceStyle.Normal);
            description.SetTypeface(tfnormal, TypefaceStyle.Normal);

            title.Text = article.title;
            description.Text = article.description;
            views.Text = NumberFormatter.ToKMB(article.views);
            date.Text = article.date.ToLongDateString();

            // Tapping the card and the button both open the full article.
            card.Click += View_full_Click;
            view_full.Click += View_full_Click;
            mark_fav.Click += BookmarkArticle;
            unmark_fav.Click += UnBookmarkArticle;
            openinbrowser.Click += Openbrowser_Click;
            share.Click += Share_Click;
            report.Click += Report_Click;

            return view;
        }

        private void Report_Click(object sender, EventArgs e)
        {
            builder = new AlertDialog.Builder(Activity);
            builder.SetTitle("Report post");
            // -1 preselects nothing, so report_choice changes only when the user taps a reason.
            builder.SetSingleChoiceItems(choices, -1, (s, ev) =>
            {
                report_choice = ev.Which;
            });
            builder.SetPositiveButton("Report", Report);
            builder.SetNegativeButton("Cancel", (p, o) =>
            {
                builder.Dispose();
            });
            builder.Create().Show();
        }

        /// <summary>
        /// Sends nothing when no reason was picked. For example, picking "Child abuse" (index 3)
        /// sends the key "child_abuse" with the article's id and title.
        /// </summary>
        private void Report(object sender, DialogClickEventArgs e)
        {
            if (report_choice < 0 || report_choice >= keys.Length)
            {
                return;
            }
            Report r = new Report()
            {
                content_id = article._id,
                content_title = article.title,
                content_type = "article",
                report_key = keys[report_choice]
            };
            Services.FlagReport(r);
            Toast.MakeText(Activity, "Report submitted", ToastLength.Short).Show();
            Dismiss();
            builder.Dispose();
        }


        /// <summary>
        /// Realm is opened here rather than in OnCreateView, and CheckandSetBookmark needs both it
        /// and the views found in OnCreateView, so it runs after both.
        /// </summary>
        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            realmDB = Realms.Realm.GetInstance();
            CheckandSetBookmark(article._id);
        }

        /// <summary>
        /// Hides mark_fav when a Favorite with this id exists and unmark_fav otherwise, so only the
        /// entry that applies stays visible.
        /// </summary>
        private void CheckandSetBookmark(string id)
        {
            var item = realmDB.Find<Favorite>(id);
            if (item != null)
            {
                mark_fav.Visibility = ViewStates.Gone;
            }
            else
            {
                unmark_fav.Visibility = ViewStates.Gone;
            }
        }
        /// <summary>
        /// Hands the article back as JSON under "article", the key ArticleView is started with
        /// elsewhere too.
        /// </summary>
        private void View_full_Click(object sender, EventArgs e)
        {
            var json = JsonConvert.SerializeObject(article);
            var intent = new Intent(Activity, typeof(ArticleView));
            intent.PutExtra("article", json);
            Activity.StartActivity(intent);
            Dismiss();
        }

        /// <summary>
        /// Shares the article's browser link with its title as subject, through the system chooser.
        /// </summary>
        private void Share_Click(object sender, EventArgs e)
        {
            ShareCompat.IntentBuilder.From(Activity)
                        .SetType("text/plain")
                        .SetChooserTitle("Share Article")
                        .SetSubject(article.title)
                        .SetText(Services.ArticleInBrowser(article._id))
                        .StartChooser();

            Dismiss();
        }

        /// <summary>
        /// Opens the same browser link that Share_Click sends, in whatever app handles it.
        /// </summary>
        private void Openbrowser_Click(object sender, EventArgs e)
        {
            var intent = new Intent(Intent.ActionView);
            intent.SetData(Android.Net.Uri.Parse(Services.ArticleInBrowser(article._id)));
            StartActivity(intent);
            Dismiss();
        }

        /// <summary>
        /// Does nothing if no Favorite with this id exists; otherwise deletes it in a write
        /// transaction, swaps the two entries and closes the sheet.
        /// </summary>
        private void UnBookmarkArticle(object sender, EventArgs e)
        {
            var item = realmDB.Find<Favorite>(article._id);
            if (item != null)
            {
                using (var transaction = realmDB.BeginWrite())
                {
                    realmDB.Remove(item);
                    transaction.Commit();
                }
                mark_fav.Visibility = ViewStates.Visible;
                unmark_fav.Visibility = ViewStates.Gone;

                Toast.MakeText(Activity, "Unbookmarked", ToastLength.Short).Show();

                Dismiss();
            }
        }

        private void BookmarkArticle(object sender, EventArgs e)
        {
            // savedAt is UTC ticks, which FavouriteListAdapter turns back into a DateTime for its
            // "Bookmarked" line.
            Favorite item = new Favorite()
            {
                _id = article._id,
                title = article.title,
                description = article.description,
                category = article.category,
                thumbnail = article.thumbnail,
                savedAt = DateTime.UtcNow.Ticks
            };

            // Writes the copy in one transaction, then shows unmark_fav in place of mark_fav.
            realmDB.Write(() => { realmDB.Add(item, false); });
            mark_fav.Visibility = ViewStates.Gone;
            unmark_fav.Visibility = ViewStates.Visible;
            Toast.MakeText(Activity, "Bookmarked", ToastLength.Short).Show();

            Dismiss();
        }
    }
}
