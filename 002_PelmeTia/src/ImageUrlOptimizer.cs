namespace PelmeTia
{
    public static class ImageUrlOptimizer
    {
        /// <summary>
        /// The address of the image in the size a list asks for ("small", "small-wide", ...), as the size parameter of the image address.
        /// </summary>
        public static string OptimizedUrlForArticle(string url, string size)
        {
            if (string.IsNullOrEmpty(url) || string.IsNullOrEmpty(size))
            {
                return url;
            }
            string separator = url.Contains("?") ? "&" : "?";
            return url + separator + "size=" + size;
        }
    }
}
