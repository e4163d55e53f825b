/*
 * Turns a stored action name and id into an Intent for the matching screen, and starts that Intent
 * unless the caller asks for it back. The article, video, author and category actions pass JSON of
 * a stub object that holds only the id; the target screen reads that JSON from its extra and loads
 * the rest by id. Search passes the id as the query, and url opens the id with the system view
 * action.
 */
using Android.Content;
using Android.Util;
using Newtonsoft.Json;

namespace PelmeTia
{
    public static class ActionPerformer
    {
        const string TAG = "ActionPerformer";

        /// <summary>
        /// The Intent for a stored action (article, video, author, category, search, url) on its id, or null for an unknown action.
        /// It is started unless returnIntent asks for it back.
        /// </summary>
        public static Intent PerformAction(Context context, string action, string action_id, bool returnIntent)
        {
            Intent intent;
            // A null action matches no case in a C# string switch, so it takes the default branch
            // like any unknown name.
            switch (action)
            {
                case "article":
                    // Example: ("article", "a42") gives an ArticleView intent whose "article"
                    // extra is an Article with only _id set to "a42"; ArticleView shows that stub
                    // and then fetches the full article.
                    intent = LaunchArticle.IntentFor(context, typeof(ArticleView), "article", JsonConvert.SerializeObject(new Article() { _id = action_id }));
                    break;
                case "video":
                    intent = LaunchArticle.IntentFor(context, typeof(Activity.VideoPlayer), "video", JsonConvert.SerializeObject(new Video() { _id = action_id }));
                    break;
                case "author":
                    // The extra key is "user", not "author", because AuthorProfile reads its user
                    // from "user".
                    intent = LaunchArticle.IntentFor(context, typeof(AuthorProfile), "user", JsonConvert.SerializeObject(new User() { _id = action_id }));
                    break;
                case "category":
                    intent = LaunchArticle.IntentFor(context, typeof(CategoryArticles), "category", JsonConvert.SerializeObject(new Category() { _id = action_id }));
                    break;
                case "search":
                    intent = new Intent(context, typeof(Search));
                    intent.PutExtra("query", action_id);
                    break;
                case "url":
                    // The id is parsed as a URI and handed to whatever app handles the view
                    // action; no screen of this app is named.
                    intent = new Intent(Intent.ActionView, Android.Net.Uri.Parse(action_id));
                    break;
                default:
                    Log.Debug(TAG, "Unknown action : " + action);
                    // An unknown action returns before the start step, so nothing is launched and
                    // the caller gets null.
                    return null;
            }

            // When returnIntent is true the caller must start the intent itself.
            if (!returnIntent)
            {
                context.StartActivity(intent);
            }
            return intent;
        }
    }
}
