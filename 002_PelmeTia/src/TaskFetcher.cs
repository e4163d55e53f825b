/*
 * Turns a hetrolist item's task type and key into one request on a fresh API client and returns
 * the server's MasterObject. An unknown type yields a failed MasterObject that names it. Failures
 * of the requests themselves are not caught here and surface from the awaited task.
 */
using System.Threading.Tasks;

namespace PelmeTia
{
    public static class TaskFetcher
    {
        /// <summary>
        /// Fetches the content of one hetrolist item.
        /// task_type: carousel, mostviewed (task_key: days), category_articles (task_key: category id),
        /// categories (task_key: section), authors (task_key: "popular" or empty), videos (the latest; task_key "latest").
        /// </summary>
        public static async Task<MasterObject> GetTask(string task_type, string task_key)
        {
            Api api = Services.GetApiService();
            switch (task_type)
            {
                case "carousel":
                    var carousel = await api.GetCarousel();
                    // Only the carousel result has its viewtype set here; the other results keep
                    // what the server sent.
                    carousel.viewtype = "carousel";
                    return carousel;
                case "mostviewed":
                    // For example, task_key "7" requests GetMostViewed(7); a null or non-numeric
                    // key makes int.Parse throw before any request.
                    return await api.GetMostViewed(int.Parse(task_key));
                case "category_articles":
                    return await api.GetArticleByCategory(task_key);
                case "categories":
                    // A null or empty key falls back to "articles".
                    return await api.GetCategories(string.IsNullOrEmpty(task_key) ? "articles" : task_key);
                case "authors":
                    if (task_key == "popular")
                    {
                        return await api.GetAuthorsPopular();
                    }
                    return await api.GetAuthors();
                case "videos":
                    return await api.GetVideos();
                default:
                    return new MasterObject()
                    {
                        success = false,
                        message = "Unknown task type : " + task_type
                    };
            }
        }
    }
}
