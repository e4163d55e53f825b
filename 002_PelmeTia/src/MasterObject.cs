/*
 * Describes one section sent by the server: a status flag and message, text and action fields, a
 * viewtype that says how the section is shown, and content lists of articles, videos, categories,
 * slides or users. Each List class gives one content list its own named type that also implements
 * ListInterface.
 */
namespace PelmeTia
{
    public class MasterObject
    {
        public bool success { get; set; }
        public string message { get; set; }
        public bool progress { get; set; }
        public string heading { get; set; } = string.Empty;
        public string subheading { get; set; } = string.Empty;
        public string action { get; set; } = string.Empty;
        public string action_id { get; set; } = string.Empty;
        public string viewtype { get; set; } = string.Empty;
        public string additional { get; set; } = string.Empty;
        public ListArticle articles { get; set; }
        public ListVideo videos { get; set; }
        public ListCategory categories { get; set; }

        /// <summary>
        /// Returns articles only when viewtype equals "carousel" exactly, with case counting. For
        /// any other viewtype, including the default empty string, it returns null.
        /// </summary>
        public ListArticle carousel
        {
            get
            {
                if (viewtype == "carousel")
                {
                    return articles;
                }

                return null;
            }
        }

        public ImageSlider slider { get; set; }
        public ListSlide slides { get; set; }
        public ListUser users  { get; set; }
    }

    public class ListSlide : System.Collections.Generic.List<ImageSlide>, ListInterface
    {
    }

    public class MasterItem
    {
        public string heading { get; set; }
        public string subheading { get; set; }
        public string action { get; set; }
        public string actionid { get; set; }
    }

    public class ListArticle : System.Collections.Generic.List<Article>, ListInterface
    {
    }

    public class ListCategory : System.Collections.Generic.List<Category>, ListInterface
    {
    }

    public class ListUser : System.Collections.Generic.List<User>, ListInterface
    {
    }

    public class ListVideo : System.Collections.Generic.List<Video>, ListInterface
    {
    }
}
