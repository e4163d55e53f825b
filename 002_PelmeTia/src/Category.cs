/*
 * Category data, and the wrapper that single-category API replies come in.
 */
namespace PelmeTia
{
    public class Category
    {
        public string _id { get; set; }
        public string category { get; set; }
        public string thumbnailURI { get; set; }
    }

    public class CategoryObject
    {
        public bool success { get; set; }
        public string message { get; set; }
        public Category category { get; set; }
    }
}
