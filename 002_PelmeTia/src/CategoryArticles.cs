/*
 * Titles the screen with the category name when the JSON carries one and hosts one fragment that
 * lists the category's articles, passing it the raw JSON.
 */
using Android.OS;
using Android.Support.V7.App;
using Newtonsoft.Json;

namespace PelmeTia
{
    /// <summary>
    /// The articles of the category given in the "category" extra (CategoroyWiseArticle).
    /// </summary>
    [Android.App.Activity(Label = "Category")]
    public class CategoryArticles : AppCompatActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.category_articles);

            string json = Intent.GetStringExtra("category");
            Category category = JsonConvert.DeserializeObject<Category>(json);
            // A stub that holds only an id has no name, so the title stays the activity label
            // "Category".
            if (!string.IsNullOrEmpty(category.category))
            {
                Title = category.category;
            }

            // The JSON string is forwarded unchanged under the same "category" key.
            var bundle = new Bundle();
            bundle.PutString("category", json);
            var fragment = new CategoroyWiseArticle() { Arguments = bundle };
            SupportFragmentManager.BeginTransaction().Replace(Resource.Id.category_article_content_frame, fragment).Commit();
        }
    }
}
