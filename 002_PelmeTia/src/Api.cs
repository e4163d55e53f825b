/*
 * Describes the backend's HTTP endpoints as an interface for Refit to implement at runtime. Each
 * method issues one GET or POST and returns a task that completes with the response deserialized
 * into the declared type. Most calls return the shared MasterObject wrapper. Listing endpoints
 * come in families: a page-numbered call plus "gt" and "lt" variants that take an item id in the
 * path in place of a page. The base address and client setup come from whatever builds the Refit
 * client, not from here.
 */
using System.Threading.Tasks;
using Refit;

namespace PelmeTia
{
    /// <summary>
    /// Callers get an instance from Refit rather than implementing this interface, and each
    /// placeholder in braces is filled from the method parameter of the same name.
    /// </summary>
    public interface Api
    {
        [Get("/api/v2/carousel")]
        Task<MasterObject> GetCarousel();

        /// <summary>
        /// With the defaults, a call with no arguments requests page 1 with author set to false in
        /// the query string.
        /// </summary>
        [Get("/api/v2/articles/?page={page}&author={author}")]
        Task<MasterObject> GetArticles(int page = 1, bool author = false);

        /// <summary>
        /// Unlike GetArticles, this takes no page number, so paging continues from the id passed in
        /// the path.
        /// </summary>
        [Get("/api/v2/articles/gt/{id}?author={author}")]
        Task<MasterObject> GetArticlesGT(string id, bool author = false);

        [Get("/api/v2/articles/lt/{id}?author={author}")]
        Task<MasterObject> GetArticlesLT(string id, bool author = false);

        [Get("/api/v2/article/{id}")]
        Task<ArticleViewObject> GetArticlesById(string id);

        [Get("/api/v2/search/?query={query}&page={page}&author={author}")]
        Task<MasterObject> SearchByQuery(string query, int page = 1, bool author = false);

        [Get("/api/v2/related/{title}")]
        Task<MasterObject> GetRelated(string title);

        [Get("/api/v2/mostviewed/{days}")]
        Task<MasterObject> GetMostViewed(int days = 7);

        [Get("/api/v2/category/detail/{id}")]
        Task<CategoryObject> GetCategoryDetailed(string id);

        /// <summary>
        /// Omitting the argument sends section=articles, and GetCategoriesFeatured uses the same
        /// default.
        /// </summary>
        [Get("/api/v2/categories?section={section}")]
        Task<MasterObject> GetCategories(string section = "articles");

        [Get("/api/v2/categories/featured?section={section}")]
        Task<MasterObject> GetCategoriesFeatured(string section = "articles");

        [Get("/api/v2/category/{id}/?page={page}&author={author}")]
        Task<MasterObject> GetArticleByCategory(string id, int page = 1, bool author = false);

        [Get("/api/v2/category/{id}/lt/{a_id}?author={author}")]
        Task<MasterObject> GetArticleByCategoryLT(string id, string a_id, bool author = false);

        [Get("/api/v2/category/{id}/gt/{a_id}?author={author}")]
        Task<MasterObject> GetArticleByCategoryGT(string id, string a_id, bool author = false);

        [Get("/api/v2/popular/{id}/")]
        Task<MasterObject> GetArticleByCategoryPopular(string id);

        [Get("/api/v2/authors?page={page}")]
        Task<MasterObject> GetAuthors(int page = 1);

        [Get("/api/v2/authors/popular")]
        Task<MasterObject> GetAuthorsPopular();

        /// <summary>
        /// The C# parameter include_author fills the query key author, so the URL name and the
        /// method name differ.
        /// </summary>
        [Get("/api/v2/author/{author_id}/?page={page}&author={include_author}")]
        Task<MasterObject> GetArticlesByAuthor(string author_id, int page=1, bool include_author=false);

        [Get("/api/v2/author/{author_id}/gt/{article_id}?author={include_author}")]
        Task<MasterObject> GetArticlesByAuthorGT(string author_id,string article_id,bool include_author=false);

        [Get("/api/v2/author/{author_id}/lt/{article_id}?author={include_author}")]
        Task<MasterObject> GetArticlesByAuthorLT(string author_id,string article_id, bool include_author = false);

        [Get("/api/v2/author/{author_id}/popular")]
        Task<MasterObject> GetArticlesByAuthorPopular(string author_id);

        [Get("/api/v2/author/{author_id}/profile")]
        Task<UserViewObj> GetUserProfile(string author_id);

        /// <summary>
        /// This path lacks the v2 segment that every other route in this interface has, so it
        /// resolves to a different part of the API.
        /// </summary>
        [Get("/api/stats/user/{author_id}")]
        Task<ScoreViewObj> GetScoreByUser(string author_id);

        [Get("/api/v2/review/imageslider/{id}")]
        Task<MasterObject> GetImageSlider(string id);

        [Get("/api/v2/hetrolist/{id}")]
        Task<HetroListObj> GetHetroList(string id);

        [Get("/api/v2/videos/?page={page}")]
        Task<MasterObject> GetVideos(int page = 1);

        [Get("/api/v2/videos/gt/{id}")]
        Task<MasterObject> GetVideosGT(string id);

        [Get("/api/v2/videos/lt/{id}")]
        Task<MasterObject> GetVideosLT(string id);

        [Get("/api/v2/videos/category/{category}/?page={page}")]
        Task<MasterObject> GetVideosByCategory(string category, int page = 1);

        [Get("/api/v2/videos/category/{category}/gt/{id}")]
        Task<MasterObject> GetVideosByCategoryGT(string category, string id);

        [Get("/api/v2/videos/category/{category}/lt/{id}")]
        Task<MasterObject> GetVideosByCategoryLT(string category, string id);

        [Get("/api/v2/videos/related/?query={query}")]
        Task<MasterObject> GetVideosRelated(string query);

        [Get("/api/v2/videos/search?query={query}&page={page}")]
        Task<MasterObject> SearchVideosByQuery(string query,int page =1);
        
        /// <summary>
        /// Calling ApkUpdateCheck() with no argument sends pro=false.
        /// </summary>
        [Get("/api/v2/apk/check/?pro={pro}")]
        Task<ApkObject> ApkUpdateCheck(bool pro = false);

        [Get("/api/v2/apk/check/{packagename}")]
        Task<ApkObject> ApkUpdateCheckByPackage(string packageName= "info.branero.pelmetia");

        [Get("/api/v2/apps")]
        Task<AppListObject> GetOtherApps();

        /// <summary>
        /// Refit serializes the report object into the request body instead of the URL, and the
        /// reply is read as a MasterObject.
        /// </summary>
        [Post("/api/v2/flag-report")]
        Task<MasterObject> SubmitFlagReport([Body]Report report);

        [Post("/api/v2/feedback")]
        Task<MasterObject> SubmitFeedback([Body] FeedbackModel feedback);
    }
}
