using Android.Content;
using Android.OS;
using Newtonsoft.Json;
using FragmentManager = Android.Support.V4.App.FragmentManager;

namespace PelmeTia
{
    public static class LaunchArticle
    {
        /// <summary>
        /// Opens ArticleView on the article given as JSON.
        /// </summary>
        public static void OpenArticleView(string articleJson, Context context)
        {
            Start(context, typeof(ArticleView), "article", articleJson);
        }

        /// <summary>
        /// Opens the video player on the video given as JSON.
        /// </summary>
        public static void OpenVideoView(string videoJson, Context context)
        {
            Start(context, typeof(Activity.VideoPlayer), "video", videoJson);
        }

        /// <summary>
        /// Opens the profile of the author (a User) given as JSON.
        /// </summary>
        public static void OpenAuthorProfile(string userJson, Context context)
        {
            Start(context, typeof(AuthorProfile), "user", userJson);
        }

        /// <summary>
        /// Opens the articles of the category given as JSON.
        /// </summary>
        public static void OpenCategoryWiseArticles(string categoryJson, Context context)
        {
            Start(context, typeof(CategoryArticles), "category", categoryJson);
        }

        public static void ShowArticleBottomSheet(Article article, FragmentManager fragmentManager)
        {
            var sheet = new ItemBottomSheet();
            sheet.Arguments = Argument("article", JsonConvert.SerializeObject(article));
            sheet.Show(fragmentManager, "ItemBottomSheet");
        }

        public static void ShowVideoBottomSheet(Video video, FragmentManager fragmentManager)
        {
            var sheet = new VideoBottomSheet();
            sheet.Arguments = Argument("video", JsonConvert.SerializeObject(video));
            sheet.Show(fragmentManager, "VideoBottomSheet");
        }

        public static Intent IntentFor(Context context, System.Type screen, string key, string json)
        {
            var intent = new Intent(context, screen);
            intent.PutExtra(key, json);
            return intent;
        }

        static void Start(Context context, System.Type screen, string key, string json)
        {
            context.StartActivity(IntentFor(context, screen, key, json));
        }

        /// <summary>
        /// A fragment's arguments: one string under its key.
        /// </summary>
        public static Bundle Argument(string key, string value)
        {
            var bundle = new Bundle();
            bundle.PutString(key, value);
            return bundle;
        }
    }
}
