/*
 * Shows an author from the JSON in the "user" extra and puts two fragments under the header, one
 * for recent and one for popular articles, each given the same JSON. When the JSON has no full
 * name, as with a stub that holds only an id, the header is refilled from a profile fetch. That
 * fetch runs on a thread pool thread and updates the views through RunOnUiThread, and it changes
 * only the header, not the fragments.
 */
using System;
using Android.OS;
using Android.Support.V7.App;
using Android.Widget;
using Com.Bumptech.Glide;
using DE.Hdodenhof.CircleImageView;
using Newtonsoft.Json;

namespace PelmeTia
{
    /// <summary>
    /// The author given in the "user" extra: header, recent articles (AuthorRecent) and popular articles (AuthorPopular).
    /// </summary>
    [Android.App.Activity(Label = "Author")]
    public class AuthorProfile : AppCompatActivity
    {
        CircleImageView image;
        TextView name, about;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.author_profile);

            image = FindViewById<CircleImageView>(Resource.Id.author_imageview);
            name = FindViewById<TextView>(Resource.Id.author_name_creator);
            about = FindViewById<TextView>(Resource.Id.creator_about);

            string json = Intent.GetStringExtra("user");
            User user = JsonConvert.DeserializeObject<User>(json);
            // The header is drawn at once from whatever the JSON holds, even when name and image
            // are still empty.
            ShowHeader(user);
            // A missing full name marks a stub, such as one made from only an id.
            if (string.IsNullOrEmpty(user.fullname))
            {
                LoadProfile(user._id);
            }

            // The fragments receive the original JSON string, so they work from the id even while
            // the header is still loading.
            var recent = new AuthorRecent() { Arguments = LaunchArticle.Argument("user", json) };
            var popular = new AuthorPopular() { Arguments = LaunchArticle.Argument("user", json) };
            // Both frames are replaced in a single transaction, so they appear together.
            SupportFragmentManager.BeginTransaction()
                .Replace(Resource.Id.author_recent_frame, recent)
                .Replace(Resource.Id.author_popular_frame, popular)
                .Commit();
        }

        void ShowHeader(User user)
        {
            // Also sets the activity title, which therefore stays empty until a name is known.
            Title = user.fullname;
            name.Text = user.fullname;
            about.Text = user.about;
            Glide.With(this).Load(user.profileImage).Into(image);
        }

        /// <summary>
        /// Fills the header of an author known only by id.
        /// </summary>
        void LoadProfile(string id)
        {
            System.Threading.ThreadPool.QueueUserWorkItem(async o =>
            {
                try
                {
                    var data = await Services.GetApiService().GetUserProfile(id);
                    RunOnUiThread(() =>
                    {
                        if (data.success)
                        {
                            // Only the header is redrawn; the fragments keep the JSON they were
                            // created with.
                            ShowHeader(data.user);
                        }
                        else
                        {
                            Toast.MakeText(this, data.message, ToastLength.Long).Show();
                        }
                    });
                }
                catch (Exception e)
                {
                    RunOnUiThread(() =>
                    {
                        // A thrown error is shown as a toast and the stub header remains.
                        Toast.MakeText(this, e.Message, ToastLength.Long).Show();
                    });
                }
            });
        }
    }
}
