/*
 * Article data as the API sends it, plus the wrapper that single-article replies come in, with
 * success and message beside the article.
 */
using System;

namespace PelmeTia
{
    public class Article
    {
        public string _id { get; set; }
        public string title { get; set; }
        public string description { get; set; }
        public string content { get; set; }
        public string thumbnail { get; set; }
        /// <summary>
        /// ArticleView treats the default DateTime as no date and shows an empty string for it.
        /// </summary>
        public DateTime date { get; set; }
        /// <summary>
        /// A long count that ArticleView shortens with NumberFormatter.ToKMB.
        /// </summary>
        public long views { get; set; }
        public User author { get; set; }
        public string category { get; set; }
        public bool critical { get; set; }
        public bool progress { get; set; }
    }

    public class ArticleViewObject
    {
        public bool success { get; set; }
        public string message { get; set; }
        public Article article { get; set; }
    }
}
